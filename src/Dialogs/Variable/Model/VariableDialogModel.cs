using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    /// <summary>
    /// What the host hands to the variable dialog as the JSON "Data" parameter: the order, its
    /// variables and specs, and the articles whose variables are edited (none for an order dialog).
    /// </summary>
    public class VariableDialogModel
    {
        public string DocId { get; set; }

        public List<ArticleModel> Articles { get; set; } = new List<ArticleModel>();

        public Dictionary<string, string> OrderVariables { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Where each order variable's value comes from.
        /// </summary>
        public Dictionary<string, ESpecSource> OrderVariableSpecs { get; set; } = new Dictionary<string, ESpecSource>();

        /// <summary>
        /// [0] the order's global spec, [1] its detail spec.
        /// </summary>
        public List<string> OrderSpecs { get; set; } = new List<string>();

        /// <summary>
        /// The design spec edited when the dialog shows one spec instead of an order.
        /// </summary>
        public string Spec { get; set; }
    }
}

using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    /// <summary>
    /// What the variable dialog hands back to the host as the JSON "Result".
    /// </summary>
    public class ResultModel
    {
        public Dictionary<string, string> AppliedVariables { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// [0] the applied global spec, [1] the applied detail spec.
        /// </summary>
        public List<string> OrderSpecs { get; set; } = new List<string>();

        public Dictionary<string, ESpecSource> OrderVariableSpecs { get; set; } = new Dictionary<string, ESpecSource>();

        public EHasSpecConflict HasSpecConflict { get; set; }
    }
}

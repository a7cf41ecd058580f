using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    /// <summary>
    /// The variables the dialog applied, per article dialog and per order.
    /// </summary>
    public class VariableDialogResultModel
    {
        public Dictionary<string, string> ArticleVariables { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> OrderVariables { get; set; } = new Dictionary<string, string>();
    }
}

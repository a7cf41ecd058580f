using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    /// <summary>
    /// One article of the variable dialog and its variables.
    /// </summary>
    public class ArticleModel
    {
        public string ArticleId { get; set; }

        public Dictionary<string, string> Variables { get; set; } = new Dictionary<string, string>();
    }
}

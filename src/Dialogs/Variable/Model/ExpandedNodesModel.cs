using System.Collections.Generic;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    /// <summary>
    /// The names of the expanded tree nodes, per order (and article set).
    /// </summary>
    public class ExpandedNodesModel
    {
        public Dictionary<string, IEnumerable<string>> ExpandedNodes { get; set; }
    }
}

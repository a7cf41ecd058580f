// Stand-in for WPFFramework.Services.CheckVariableListResult: the host's check of a list of variables ($NAME = value): an unreadable list, a cycle of references, or referenced variables that are missing.
using System.Collections.Generic;

namespace WPFFramework.Services
{
    public class CheckVariableListResult
    {
        /// <summary>Set when the host could not read the list.</summary>
        public string Bad { get; set; }

        /// <summary>The variables of a cycle, first one repeated at the end, e.g. $A, $B, $A.</summary>
        public List<string> Cycle { get; set; }

        /// <summary>The referenced variables the list lacks, with "$".</summary>
        public List<string> Missing { get; set; }
    }
}

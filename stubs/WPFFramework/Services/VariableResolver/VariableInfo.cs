// Stand-in for WPFFramework.Services.VariableResolver.VariableInfo: the outcome of following the variable references ($NAME) of values.
using System.Collections.Generic;

namespace WPFFramework.Services.VariableResolver
{
    public class VariableInfo
    {
        public enum EStatus
        {
            Ok,
            OK = Ok,
            DeepNesting,
            Recursion,
        }

        public EStatus Status { get; set; }

        /// <summary>The variable where the nesting got too deep or the recursion closed.</summary>
        public string Name { get; set; }

        /// <summary>The path of references to Name; the last pushed is the innermost.</summary>
        public Stack<string> Stack { get; set; } = new Stack<string>();

        /// <summary>The referenced variables (and their values) that the given values lacked and that were read from the database.</summary>
        public Dictionary<string, string> Fetched { get; set; } = new Dictionary<string, string>();
    }
}

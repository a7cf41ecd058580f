// Stand-in for WPFFramework.Services.VariableResolver.VariableResolverService: follows the variable references ($NAME) in values and reports recursion and too deep nesting.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WPFFramework.Services.VariableResolver
{
    public class VariableResolverService
    {
        private static readonly Regex Reference = new Regex(@"\$([A-Za-z_][A-Za-z0-9_]*)");
        private readonly VariableResolverValueService _valueService;

        public VariableResolverService(VariableResolverValueService valueService)
        {
            _valueService = valueService;
        }

        /// <summary>Follows the references of every variable's value.</summary>
        public VariableInfo GetNestingInfo(Dictionary<string, string> variables, int maxDepth)
        {
            var info = new VariableInfo();
            foreach (var variable in variables)
                if (!Visit(variable.Key, variable.Value, maxDepth, info))
                    break;
            return info;
        }

        /// <summary>Follows the references of one variable's value.</summary>
        public VariableInfo GetNestingInfo(string name, string value, int maxDepth)
        {
            var info = new VariableInfo();
            Visit(name, value, maxDepth, info);
            return info;
        }

        private bool Visit(string name, string value, int maxDepth, VariableInfo info)
        {
            if (info.Stack.Contains(name))
            {
                info.Status = VariableInfo.EStatus.Recursion;
                info.Name = name;
                info.Stack.Push(name);
                return false;
            }
            if (info.Stack.Count >= maxDepth)
            {
                info.Status = VariableInfo.EStatus.DeepNesting;
                info.Name = name;
                return false;
            }

            info.Stack.Push(name);
            foreach (var reference in Reference.Matches(value ?? string.Empty).Cast<Match>().Select(m => m.Groups[1].Value).Distinct())
            {
                string referenced = _valueService.GetValue(reference);
                if (referenced == null)
                    continue;
                if (!_valueService.IsGiven(reference))
                    info.Fetched[reference] = referenced;
                if (!Visit(reference, referenced, maxDepth, info))
                    return false;
            }
            info.Stack.Pop();
            return true;
        }
    }
}

// Stand-in for WPFFramework.Services.VariableResolver.VariableResolverValueService: the value of a variable: from the given values, else from the variables of the database.
using System.Collections.Generic;
using imos.Data.Services.Data;

namespace WPFFramework.Services.VariableResolver
{
    public class VariableResolverValueService
    {
        private readonly ImosData _imosData;
        private readonly Dictionary<string, string> _values;

        public VariableResolverValueService(ImosData imosData, Dictionary<string, string> values = null)
        {
            _imosData = imosData;
            _values = values ?? new Dictionary<string, string>();
        }

        /// <summary>True when the value is one of the given values (not read from the database).</summary>
        public bool IsGiven(string name) => _values.ContainsKey(name);

        /// <summary>The variable's value; null when there is no such variable.</summary>
        public string GetValue(string name)
        {
            return _values.TryGetValue(name, out string value) ? value : _imosData?.Get(name)?.Wert;
        }
    }
}

// Stand-in for WPFFramework.Bootstrap.ImosToolParameters: reads the parameters that the host hands to a tool.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WPFFramework.Bootstrap
{
    public class ImosToolParameters
    {
        private readonly Dictionary<string, object> _parameters;

        public ImosToolParameters(Dictionary<string, object> parameters)
        {
            _parameters = parameters ?? new Dictionary<string, object>();
        }

        /// <summary>The parameter as text; null when it is missing.</summary>
        public string GetParameterString(string name)
        {
            return _parameters.TryGetValue(name, out object value) ? value?.ToString() : null;
        }

        /// <summary>The parameter's JSON text read as a T; default when it is missing.</summary>
        public T GetParameterJSON<T>(string name)
        {
            string json = GetParameterString(name);
            return json == null ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }
}

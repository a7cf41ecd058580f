// Stand-in for the host program's settings (imos.MVVMHelper.IApplicationSettings, WPFFramework.Services.IimosApplicationSettings): named values in a dictionary, kept for the process.
using System.Collections.Generic;
using WPFFramework.Services;

namespace Host
{
    public class HostSettings : IimosApplicationSettings
    {
        private readonly Dictionary<string, object> _values;

        public HostSettings(IDictionary<string, object> values = null)
        {
            _values = values == null ? new Dictionary<string, object>() : new Dictionary<string, object>(values);
        }

        /// <summary>The setting ENABLE_FAVORITES.</summary>
        public bool EnableFavorites => GetSetting("ENABLE_FAVORITES") is bool enabled && enabled;

        /// <summary>The value of the setting; null when it is not set.</summary>
        public object GetSetting(string name)
        {
            lock (_values)
                return _values.TryGetValue(name, out object value) ? value : null;
        }

        /// <summary>Sets the value; the host would write it to its settings file when <paramref name="save"/> is set, this stand-in keeps it for the process.</summary>
        public void SetSetting(string name, object value, bool save)
        {
            lock (_values)
                _values[name] = value;
        }
    }
}

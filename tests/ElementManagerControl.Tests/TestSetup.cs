using System.Collections.Generic;
using imos.MVVMHelper;
using Xunit;

// The record store (imos.Data.ImosTableStore) and the ServiceLocator are shared by the process,
// so the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElementManagerControl.Tests
{
    /// <summary>Application settings kept in a dictionary, as the host keeps them.</summary>
    internal class DictionarySettings : IApplicationSettings
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public object GetSetting(string name) => Values.TryGetValue(name, out object value) ? value : null;

        public void SetSetting(string name, object value, bool save) => Values[name] = value;
    }
}

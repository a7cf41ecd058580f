// Stand-in for imos.Settings.SettingsStore: persisted settings kept in the program's ApplicationSettingsBase.
using System.Configuration;
using imos.Settings.Constraints;

namespace imos.Settings
{
    public class SettingsStore : ISettingsStore
    {
        public SettingsStore(ApplicationSettingsBase settings)
        {
        }
    }
}

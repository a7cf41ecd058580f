// Stand-in for imos.Settings.Constraints.ISettingsStore: a store of the program's persisted settings.
namespace imos.Settings.Constraints
{
    public interface ISettingsStore
    {
    }
}

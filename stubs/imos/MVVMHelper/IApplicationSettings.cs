// Stand-in for imos.MVVMHelper.IApplicationSettings: the host's named settings.
namespace imos.MVVMHelper
{
    public interface IApplicationSettings
    {
        object GetSetting(string name);

        void SetSetting(string name, object value, bool save);
    }
}

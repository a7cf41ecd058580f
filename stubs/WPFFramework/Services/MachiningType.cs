// Stand-in for WPFFramework.Services.MachiningType: the kinds of machining of the host's part and section dialogs (no value is named by the code).
namespace WPFFramework.Services
{
    public enum MachiningType
    {
    }
}

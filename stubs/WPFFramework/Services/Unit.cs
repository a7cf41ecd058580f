// Stand-in for WPFFramework.Services.Unit: the length unit of the host's locale settings.
namespace WPFFramework.Services
{
    public enum Unit
    {
        mm,
        inch
    }
}

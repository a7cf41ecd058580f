// Stand-in for WPFFramework.HelperClassen.IDevLevel: the host's development level (the implementation is the host's).
namespace WPFFramework.HelperClassen
{
    public interface IDevLevel
    {
        bool IsDevLevelBiggerOrEqual(float level);
    }
}

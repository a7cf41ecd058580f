// Stand-in for the host program's development level (WPFFramework.HelperClassen.IDevLevel): the level it is given, by default 0 (a user's, no development features).
using WPFFramework.HelperClassen;

namespace Host
{
    public class HostDevLevel : IDevLevel
    {
        public HostDevLevel(float level = 0)
        {
            Level = level;
        }

        public float Level { get; }

        public bool IsDevLevelBiggerOrEqual(float level)
        {
            return Level >= level;
        }
    }
}

// Stand-in for imos.Base.Enumerators: enums shared by the host's modules.
namespace imos.Base
{
    public static class Enumerators
    {
        /// <summary>The time unit in which calculation costs are shown (setting CALCTIMEMODE); the costs are stored per second.</summary>
        public enum StdTimeMode
        {
            MINUTE = 0,
            HOUR = 1,
            DAY = 2
        }
    }
}

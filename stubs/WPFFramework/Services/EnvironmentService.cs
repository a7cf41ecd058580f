// Stand-in for WPFFramework.Services.EnvironmentService: facts about the program's environment.
namespace WPFFramework.Services
{
    public class EnvironmentService
    {
        /// <summary>True when one SQL statement may insert many rows (SQL Server does).</summary>
        public bool IsSqlMultiInsertAllowed => true;

        /// <summary>The most parameters one SQL statement may take (SQL Server allows 2100).</summary>
        public int MaxSqlParameters => 2100;
    }
}

// Stand-in for imos.Data.ISQLConnect: the host's database connection.
using System.Data.SqlClient;

namespace imos.Data
{
    public interface ISQLConnect
    {
        SqlConnection GetConnection();

        void OpenConnection();

        void CloseConnection();

        /// <summary>An UPDATE of <paramref name="tableName"/> that sets <paramref name="values"/> on the rows matching <paramref name="where"/>.</summary>
        ImosTableCommand GetUpdateCommand(string tableName, ParameterTemplate[] values, WhereTemplate[] where);
    }
}

// Stand-in for imos.Data.ISQLConnect: the host's database connection.
using System.Data.SqlClient;

namespace imos.Data
{
    public interface ISQLConnect
    {
        SqlConnection GetConnection();

        void OpenConnection();

        void CloseConnection();
    }
}

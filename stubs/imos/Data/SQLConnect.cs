// Stand-in for the host's imos.Data.SQLConnect: a SqlConnection built from the connection-string setting it is given.
using System.Data;
using System.Data.SqlClient;

namespace imos.Data
{
    public class SQLConnect : ISQLConnect
    {
        private readonly string _connectionString;
        private SqlConnection _connection;

        public SQLConnect(string connectionString)
        {
            _connectionString = connectionString;
        }

        public SqlConnection GetConnection()
        {
            return _connection ?? (_connection = new SqlConnection(_connectionString));
        }

        public void OpenConnection()
        {
            if (GetConnection().State != ConnectionState.Open)
                _connection.Open();
        }

        public void CloseConnection()
        {
            _connection?.Close();
        }

        public ImosTableCommand GetUpdateCommand(string tableName, ParameterTemplate[] values, WhereTemplate[] where)
        {
            return new ImosTableCommand(tableName, values, where);
        }
    }
}

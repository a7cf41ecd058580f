// Stand-in for imos.Data.IimosData: a record of one table of the host's database.
using System.Data.SqlClient;
using imos.Data.Model;

namespace imos.Data
{
    public interface IimosData
    {
        string TableName { get; }

        string[] TableKeys { get; }

        int Read(params WhereTemplate[] parameterList);

        int FillData(SqlDataReader reader, params WhereTemplate[] whereList);

        int Insert();

        int IdentityInsert();

        int Update();

        int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList);

        int Delete(params WhereTemplate[] whereList);

        SQLFieldInfo GetFieldInfo(string fieldName);

        bool? TableHasField(string fieldName);
    }
}

// Stand-in for imos.Data.IimosData: a record of one table of the host's database.
using imos.Data.Model;

namespace imos.Data
{
    public interface IimosData
    {
        int Insert();

        int IdentityInsert();

        int Update();

        int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList);

        int Delete(params WhereTemplate[] whereList);

        SQLFieldInfo GetFieldInfo(string fieldName);
    }
}

// Stand-in for imos.Data.Model.SQLFieldInfoService: the column schemas of the tables of ImosTableStore.
namespace imos.Data.Model
{
    public class SQLFieldInfoService
    {
        /// <summary>The columns of one table.</summary>
        public class FieldInfos
        {
            private readonly string _tableName;

            public FieldInfos(string tableName)
            {
                _tableName = tableName;
            }

            public SQLFieldInfo GetValue(string fieldName)
            {
                return ImosTableStore.Table(_tableName).GetFieldInfo(fieldName);
            }
        }

        public FieldInfos GetFieldInfos(string tableName)
        {
            return new FieldInfos(tableName);
        }
    }
}

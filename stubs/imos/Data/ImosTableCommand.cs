// Stand-in for the command that imos.Data.ISQLConnect.GetUpdateCommand builds: an UPDATE of a table of ImosTableStore, run by ExecuteNonQuery.
using System.Linq;

namespace imos.Data
{
    public class ImosTableCommand
    {
        private readonly string _tableName;
        private readonly ParameterTemplate[] _values;
        private readonly WhereTemplate[] _where;

        public ImosTableCommand(string tableName, ParameterTemplate[] values, WhereTemplate[] where)
        {
            _tableName = tableName;
            _values = values ?? new ParameterTemplate[0];
            _where = where ?? new WhereTemplate[0];
        }

        /// <summary>Sets the values on every matching row; the number of rows changed.</summary>
        public int ExecuteNonQuery()
        {
            return ImosTableStore.Table(_tableName).Update(_values.ToDictionary(v => v.ID, v => v.Value), _where);
        }
    }
}

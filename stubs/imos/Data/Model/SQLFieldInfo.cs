// Stand-in for imos.Data.Model.SQLFieldInfo: the schema of one column (name, type, size); ColumnSize 0 means no size was declared.
using System;

namespace imos.Data.Model
{
    public class SQLFieldInfo
    {
        public string FieldName { get; set; }

        public Type FieldType { get; set; }

        public int ColumnSize { get; set; }
    }
}

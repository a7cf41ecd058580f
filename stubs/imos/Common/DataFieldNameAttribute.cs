// Stand-in for imos.Common.DataFieldNameAttribute: names the table column of a record field.
using System;

namespace imos.Common
{
    [AttributeUsage(AttributeTargets.Field)]
    public class DataFieldNameAttribute : Attribute
    {
        public DataFieldNameAttribute(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }
    }
}

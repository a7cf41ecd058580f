// Stand-in for imos.Data.ImosDataBase, the base of all record types: the record keeps its columns in memory and reads and writes the rows of its table in ImosTableStore.
//
// How a record type and its collection are written (copy this):
//
//   // Stand-in for imos.Data.Model.Bauteile.Kms: a part (table KMS).
//   public class Kms : ImosDataBase, IKms
//   {
//       public Kms(ISQLConnect sqlConnect) : base(sqlConnect, "KMS", "NAME") { }      // table, key columns
//       public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
//       public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }
//       public int Read(string name) => Read(Where("NAME", name));                   // the record's own key read
//   }
//
//   // Stand-in for imos.Data.Model.Bauteile.KmsCollection: the KMS rows.
//   public class KmsCollection : ImosCollection<IKms>
//   {
//       public KmsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Kms(c)) { }
//       public ObservableCollection<IKms> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));
//   }
//
// A test fills a table with ImosTableStore.Table("KMS").AddRow("NAME", "K1", "TYPE", 2) (or record.Insert()),
// declares column sizes with .Column("NAME", typeof(string), 30), and calls ImosTableStore.Clear() when done.
// A key "ID" of integer type alone is an identity: Insert() numbers it as the database does; IdentityInsert() keeps it.
// Update() writes the row the record was read from (or inserted as), as an update by the row's identity does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using imos.Data.Model;

namespace imos.Data
{
    public abstract class ImosDataBase : IimosData
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private WhereTemplate[] _rowKey;

        protected ImosDataBase(ISQLConnect sqlConnect, string tableName, params string[] tableKeys)
        {
            SqlConnect = sqlConnect;
            TableName = tableName;
            TableKeys = tableKeys ?? new string[0];
        }

        public ISQLConnect SqlConnect { get; }

        public string TableName { get; }

        public string[] TableKeys { get; }

        protected ImosTable Table => ImosTableStore.Table(TableName);

        /// <summary>The column's value; a column not set reads as "" for text and as the type's default otherwise.</summary>
        protected T Get<T>(string column)
        {
            _values.TryGetValue(column, out object value);
            return ConvertValue<T>(value);
        }

        protected void Set<T>(string column, T value)
        {
            _values[column] = value;
        }

        /// <summary>The stored value of a column; null when it is not set.</summary>
        protected internal object GetValue(string column)
        {
            _values.TryGetValue(column, out object value);
            return value;
        }

        /// <summary>The columns that hold a value.</summary>
        protected internal IEnumerable<string> Columns => _values.Keys.ToList();

        protected internal static WhereTemplate Where(string column, object value)
        {
            return new WhereTemplate { ID = column, Value = value };
        }

        /// <summary>Fills the record from the first matching row (without conditions: the row with this record's key values); 1, or -1 when none matches.</summary>
        public virtual int Read(params WhereTemplate[] parameterList)
        {
            var row = Table.Select(parameterList != null && parameterList.Length > 0 ? parameterList : KeyWhere()).FirstOrDefault();
            if (row == null)
                return -1;
            Fill(row);
            return 1;
        }

        /// <summary>Sets every column to its empty value; 1.</summary>
        public virtual int ReadEmptyFields()
        {
            _values.Clear();
            _rowKey = null;
            return 1;
        }

        /// <summary>Adds the record as a row (a new identity); -1 when its key values are taken.</summary>
        public virtual int Insert()
        {
            if (TableKeys.Length == 1 && string.Equals(TableKeys[0], "ID", StringComparison.OrdinalIgnoreCase) && IsIntegerColumn("ID"))
                _values["ID"] = Table.NextIdentity("ID");
            return IdentityInsert();
        }

        /// <summary>Adds the record as a row keeping its identity; -1 when its key values are taken.</summary>
        public virtual int IdentityInsert()
        {
            int res = Table.Insert(_values, TableKeys);
            if (res > 0)
                _rowKey = KeyWhere();
            return res;
        }

        /// <summary>Writes all columns to the row the record was read from (else the row with its key values); the number of rows changed.</summary>
        public virtual int Update()
        {
            int res = Table.Update(_values, _rowKey ?? KeyWhere());
            _rowKey = KeyWhere();
            return res;
        }

        public virtual int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList)
        {
            var values = (parameterList ?? new ParameterTemplate[0]).ToDictionary(p => p.ID, p => p.Value, StringComparer.OrdinalIgnoreCase);
            return Table.Update(values, whereList != null && whereList.Length > 0 ? whereList : KeyWhere());
        }

        /// <summary>Deletes the matching rows (without conditions: the row with this record's key values); the number deleted.</summary>
        public virtual int Delete(params WhereTemplate[] whereList)
        {
            return Table.Delete(whereList != null && whereList.Length > 0 ? whereList : KeyWhere());
        }

        public virtual SQLFieldInfo GetFieldInfo(string fieldName)
        {
            return Table.GetFieldInfo(fieldName);
        }

        /// <summary>Takes over the values of a row of the table (used by the collections).</summary>
        protected internal void Fill(IDictionary<string, object> row)
        {
            _values.Clear();
            foreach (var pair in row)
                _values[pair.Key] = pair.Value;
            _rowKey = KeyWhere();
        }

        private WhereTemplate[] KeyWhere()
        {
            return ImosTable.KeyWhere(_values, TableKeys);
        }

        private bool IsIntegerColumn(string column)
        {
            Type type = Table.GetFieldInfo(column).FieldType ?? (_values.TryGetValue(column, out object v) ? v?.GetType() : null);
            return type == null || type == typeof(int) || type == typeof(long) || type == typeof(short);
        }

        private static T ConvertValue<T>(object value)
        {
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (value == null || value is DBNull)
                return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
            if (value is T typed)
                return typed;
            if (type.IsEnum)
                return (T)Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

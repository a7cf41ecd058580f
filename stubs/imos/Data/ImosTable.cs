// Stand-in for one table of the host's database (see ImosTableStore): rows of column -> value, column names case-insensitive like SQL Server's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using imos.Data.Model;

namespace imos.Data
{
    public class ImosTable
    {
        private readonly List<Dictionary<string, object>> _rows = new List<Dictionary<string, object>>();
        private readonly Dictionary<string, SQLFieldInfo> _columns = new Dictionary<string, SQLFieldInfo>(StringComparer.OrdinalIgnoreCase);

        public ImosTable(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Copies of the rows, in insertion order.</summary>
        public List<Dictionary<string, object>> Rows
        {
            get { lock (_rows) return _rows.Select(Copy).ToList(); }
        }

        /// <summary>Declares a column's type and size, as the database schema does (GetFieldInfo reads it).</summary>
        public ImosTable Column(string name, Type type, int size)
        {
            lock (_rows)
                _columns[name] = new SQLFieldInfo { FieldName = name, FieldType = type, ColumnSize = size };
            return this;
        }

        /// <summary>Adds a row as given; column/value pairs, e.g. AddRow("NAME", "A", "TYPE", 1).</summary>
        public ImosTable AddRow(params object[] columnsAndValues)
        {
            var row = NewRow();
            for (int i = 0; i + 1 < columnsAndValues.Length; i += 2)
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            lock (_rows)
                _rows.Add(row);
            return this;
        }

        public SQLFieldInfo GetFieldInfo(string column)
        {
            lock (_rows)
            {
                if (_columns.TryGetValue(column, out SQLFieldInfo info))
                    return info;
                // For an undeclared column this gives ColumnSize 0 and the type of the first
                // non-null value, or a null type when there is none; a SQL Server column always
                // has a declared type and size.
                object sample = _rows.Select(r => r.TryGetValue(column, out object v) ? v : null).FirstOrDefault(v => v != null);
                return new SQLFieldInfo { FieldName = column, FieldType = sample?.GetType() };
            }
        }

        /// <summary>Copies of the rows that match all conditions (joined by AND, or by OR where a template says so).</summary>
        public List<Dictionary<string, object>> Select(params WhereTemplate[] where)
        {
            lock (_rows)
                return _rows.Where(r => Matches(r, where)).Select(Copy).ToList();
        }

        /// <summary>Adds a copy of the values; -1 when a row with the same key values exists.</summary>
        public int Insert(IDictionary<string, object> values, string[] keys)
        {
            lock (_rows)
            {
                if (keys != null && keys.Length > 0 && _rows.Any(r => Matches(r, KeyWhere(values, keys))))
                    return -1;
                _rows.Add(Copy(values));
                return 1;
            }
        }

        /// <summary>The next free value of an integer identity column.</summary>
        public int NextIdentity(string column)
        {
            lock (_rows)
                return _rows.Select(r => r.TryGetValue(column, out object v) && v != null ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : 0).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>Sets the given columns on every matching row; the number of rows changed.</summary>
        public int Update(IDictionary<string, object> values, params WhereTemplate[] where)
        {
            lock (_rows)
            {
                var rows = _rows.Where(r => Matches(r, where)).ToList();
                foreach (var row in rows)
                    foreach (var pair in values)
                        row[pair.Key] = pair.Value;
                return rows.Count;
            }
        }

        /// <summary>Removes every matching row; the number removed.</summary>
        public int Delete(params WhereTemplate[] where)
        {
            lock (_rows)
                return _rows.RemoveAll(r => Matches(r, where));
        }

        public static WhereTemplate[] KeyWhere(IDictionary<string, object> values, string[] keys)
        {
            return keys.Select(k => new WhereTemplate { ID = k, Value = values.TryGetValue(k, out object v) ? v : null }).ToArray();
        }

        private static bool Matches(Dictionary<string, object> row, WhereTemplate[] where)
        {
            bool result = true;
            for (int i = 0; where != null && i < where.Length; i++)
            {
                bool match = Matches(row, where[i]);
                bool or = i > 0 && (where[i].type == WhereType.OR || where[i].condition == WhereCondition.OR);
                result = i == 0 ? match : (or ? result || match : result && match);
            }
            return result;
        }

        private static bool Matches(Dictionary<string, object> row, WhereTemplate where)
        {
            row.TryGetValue(where.ID, out object value);
            switch (where.condition)
            {
                case WhereCondition.IN:
                    return where.Value is IEnumerable list && !(where.Value is string) && list.Cast<object>().Any(v => Compare(value, v) == 0);
                case WhereCondition.GreaterThanOrEquals:
                    return value != null && where.Value != null && Compare(value, where.Value) >= 0;
                case WhereCondition.LessThanOrEqual:
                    return value != null && where.Value != null && Compare(value, where.Value) <= 0;
                default:
                    return Compare(value, where.Value) == 0;
            }
        }

        /// <summary>Numbers by value, text case-insensitively (SQL Server's default collation); null equals only null.</summary>
        private static int Compare(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull)
                return (a == null || a is DBNull) && (b == null || b is DBNull) ? 0 : (a == null || a is DBNull ? -1 : 1);
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            // When one side is a number and the other is text that does not parse as a decimal,
            // this falls through to a text comparison and simply reports no match; SQL Server
            // instead converts the text to the numeric type and raises a conversion error.
            if (IsNumber(a) && decimal.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal db))
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(db);
            if (IsNumber(b) && decimal.TryParse(Convert.ToString(a, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out decimal da))
                return da.CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            // Ordinal comparison that ignores case: trailing spaces count, so 'A' and 'A ' differ,
            // and order follows code points. SQL Server pads trailing spaces for = and sorts by
            // its collation.
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsNumber(object o)
        {
            return o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong
                || o is float || o is double || o is decimal || o is bool || o is Enum;
        }

        private static Dictionary<string, object> NewRow()
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        private static Dictionary<string, object> Copy(IDictionary<string, object> values)
        {
            var row = NewRow();
            foreach (var pair in values)
                row[pair.Key] = pair.Value;
            return row;
        }
    }
}

// Stand-in for the base of the imos.Data ...Collection classes: lists, fills and deletes the rows of one table of ImosTableStore (see ImosDataBase.cs).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data
{
    public abstract class ImosCollection<T> where T : class
    {
        private readonly Func<ISQLConnect, ImosDataBase> _create;

        /// <param name="create">makes an empty record of the table, e.g. c => new Kms(c)</param>
        /// <param name="baseWhere">conditions every query of this collection adds, e.g. the parent's name</param>
        protected ImosCollection(ISQLConnect sqlConnect, Func<ISQLConnect, ImosDataBase> create, params WhereTemplate[] baseWhere)
        {
            SqlConnect = sqlConnect;
            _create = create;
            BaseWhere = baseWhere ?? new WhereTemplate[0];
        }

        public ISQLConnect SqlConnect { get; }

        protected WhereTemplate[] BaseWhere { get; }

        /// <summary>What FillimosDataCollection read last.</summary>
        public ObservableCollection<T> Collection { get; private set; } = new ObservableCollection<T>();

        protected ImosTable Table => ImosTableStore.Table(_create(SqlConnect).TableName);

        protected static WhereTemplate Where(string column, object value)
        {
            return ImosDataBase.Where(column, value);
        }

        /// <summary>A record for each matching row, in table order.</summary>
        public ObservableCollection<T> GetimosDataCollection(params WhereTemplate[] where)
        {
            return new ObservableCollection<T>(Rows(where).Select(row =>
            {
                ImosDataBase record = _create(SqlConnect);
                record.Fill(row);
                return record as T;
            }));
        }

        /// <summary>Reads the matching rows into Collection; their number.</summary>
        public int FillimosDataCollection(params WhereTemplate[] where)
        {
            Collection = GetimosDataCollection(where);
            return Collection.Count;
        }

        /// <summary>One entry per record (Index its position, Name and Key the column's value, Data the record); distinct keeps the first record of each value.</summary>
        protected internal ObservableCollection<DataListElement> ToNameList(IEnumerable<T> records, string column = "NAME", bool distinct = false)
        {
            var list = new ObservableCollection<DataListElement>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (T record in records)
            {
                string value = Convert.ToString((record as ImosDataBase)?.GetValue(column), System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
                if (distinct && !seen.Add(value))
                    continue;
                list.Add(new DataListElement { Index = list.Count, Name = value, Key = value, Data = record });
            }
            return list;
        }

        /// <summary>As ToNameList, but Index and Key are the record's integer identity in idColumn (the number the code keeps for the entry).</summary>
        protected internal ObservableCollection<DataListElement> ToNumberedNameList(IEnumerable<T> records, string idColumn)
        {
            var list = ToNameList(records);
            foreach (DataListElement entry in list)
            {
                entry.Index = Convert.ToInt32(((ImosDataBase)entry.Data).GetValue(idColumn), System.Globalization.CultureInfo.InvariantCulture);
                entry.Key = entry.Index.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return list;
        }

        /// <summary>Deletes the matching rows; the number deleted.</summary>
        public int DeleteAll(params WhereTemplate[] where)
        {
            return Table.Delete(All(where));
        }

        /// <summary>The values of one column of the matching rows, e.g. for ReadIds.</summary>
        protected List<TValue> ReadColumn<TValue>(string column, params WhereTemplate[] where)
        {
            return Rows(where).Select(row => (TValue)Convert.ChangeType(row[column], typeof(TValue))).ToList();
        }

        private List<Dictionary<string, object>> Rows(WhereTemplate[] where)
        {
            return Table.Select(All(where));
        }

        private WhereTemplate[] All(WhereTemplate[] where)
        {
            return BaseWhere.Concat(where ?? new WhereTemplate[0]).Where(w => w != null).ToArray();
        }
    }
}

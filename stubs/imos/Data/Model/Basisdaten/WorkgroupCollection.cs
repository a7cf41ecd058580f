// Stand-in for imos.Data.Model.Basisdaten.WorkgroupCollection: the machining groups (table WORKGROUP).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class WorkgroupCollection : ImosCollection<IWorkgroup>
    {
        public WorkgroupCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Workgroup(c)) { }

        /// <summary>True when a row of that name is stored.</summary>
        public bool Exists(string name)
        {
            return GetimosDataCollection(Where("NAME", name)).Count > 0;
        }

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetNameList()
        {
            return new ObservableCollection<DataListElement>(ReadColumn<string>("NAME").Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }

        /// <summary>The machinings of the group of that name.</summary>
        public ObservableCollection<IWorkgroup> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        /// <summary>Deletes the machinings of the group of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name) => new WorkgroupCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}

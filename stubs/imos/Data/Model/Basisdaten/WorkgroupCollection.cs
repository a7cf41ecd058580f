// Stand-in for imos.Data.Model.Basisdaten.WorkgroupCollection: the rows of table WORKGROUP.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class WorkgroupCollection : ImosCollection<IWorkgroup>
    {
        public WorkgroupCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Workgroup(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}

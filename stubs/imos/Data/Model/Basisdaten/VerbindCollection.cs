// Stand-in for imos.Data.Model.Basisdaten.VerbindCollection: the rows of table VERBIND.
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class VerbindCollection : ImosCollection<IVerbind>
    {
        public VerbindCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Verbind(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The names of the rows as list entries.</summary>
        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}

// Stand-in for imos.Data.Model.Bauteile.MvkbearbCollection: the machinings of the multi-part elements (table MVKBEARB).
using System.Collections.ObjectModel;

namespace imos.Data.Model.Bauteile
{
    public class MvkbearbCollection : ImosCollection<Mvkbearb>
    {
        public MvkbearbCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Mvkbearb(c)) { }

        /// <summary>The machinings of one child of the element of that name.</summary>
        public ObservableCollection<Mvkbearb> GetimosDataCollection(string name, int childNum) => GetimosDataCollection(Where("NAME", name), Where("CHILDNUM", childNum));

        /// <summary>Deletes every machining of the element of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name) => new MvkbearbCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}

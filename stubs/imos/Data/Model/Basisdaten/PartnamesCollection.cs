// Stand-in for imos.Data.Model.Basisdaten.PartnamesCollection: the rows of table PARTNAMES.
using System.Collections.ObjectModel;
using System.Linq;

namespace imos.Data.Model.Basisdaten
{
    public class PartnamesCollection : ImosCollection<IPartnames>
    {
        public PartnamesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Partnames(c)) { }

        /// <summary>The names of list type <paramref name="type"/> as list entries (Name and Key the name), sorted.</summary>
        public ObservableCollection<DataListElement> GetPartnamesNameList(int type)
        {
            return new ObservableCollection<DataListElement>(GetimosDataCollection(Where("TYPE", type))
                .OrderBy(item => item.Name)
                .Select(item => new DataListElement { Name = item.Name, Key = item.Name, Index = -1 }));
        }
    }
}

// Stand-in for imos.Data.Model.Auftragsdaten.ProadminCollection: the orders (table PROADMIN).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Auftragsdaten
{
    public class ProadminCollection : ImosCollection<IProadmin>
    {
        public ProadminCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Proadmin(c)) { }

        /// <summary>The matching orders as list entries: Name the order name, Index its ID, Key the ID as text.</summary>
        public ObservableCollection<DataListElement> GetNameIDList(params WhereTemplate[] where)
        {
            return new ObservableCollection<DataListElement>(GetimosDataCollection(where).Cast<Proadmin>()
                .Select(o => new DataListElement { Name = o.Name, Index = o.Id, Key = Convert.ToString(o.Id, System.Globalization.CultureInfo.InvariantCulture) }));
        }
    }
}

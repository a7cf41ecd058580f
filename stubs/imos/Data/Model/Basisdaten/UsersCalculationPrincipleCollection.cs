// Stand-in for imos.Data.Model.Basisdaten.UsersCalculationPrincipleCollection: the user calculation principles (table USERSCALCULATIONPRINCIPLE).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class UsersCalculationPrincipleCollection : ImosCollection<IUsersCalculationPrinciple>
    {
        public UsersCalculationPrincipleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new UsersCalculationPrinciple(c)) { }

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position from 1).</summary>
        public ObservableCollection<DataListElement> GetUserCalculationPrincipleNameList()
        {
            return new ObservableCollection<DataListElement>(ReadColumn<string>("NAME").Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new DataListElement { Name = n, Key = n, Index = i + 1 }));
        }
    }
}

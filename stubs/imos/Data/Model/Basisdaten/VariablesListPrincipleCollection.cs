// Stand-in for imos.Data.Model.Basisdaten.VariablesListPrincipleCollection: the variable list principles (table VARIABLESLISTPRINCIPLE).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class VariablesListPrincipleCollection : ImosCollection<IVariablesListPrinciple>
    {
        public VariablesListPrincipleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new VariablesListPrinciple(c)) { }

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetVariablesListPrincipleNames()
        {
            return new ObservableCollection<DataListElement>(ReadColumn<string>("NAME").Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}

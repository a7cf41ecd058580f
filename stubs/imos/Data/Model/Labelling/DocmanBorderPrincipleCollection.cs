// Stand-in for imos.Data.Model.Labelling.DocmanBorderPrincipleCollection: the rows of table DOCMANBORDERPRINCIPLE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Labelling
{
    public class DocmanBorderPrincipleCollection : ImosCollection<IDocmanBorderPrinciple>
    {
        public DocmanBorderPrincipleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanBorderPrinciple(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        /// <summary>The principles of the table, one per name (the favourites list).</summary>

        public ObservableCollection<IDocmanBorderPrinciple> GetimosDataFavoriteItemCollection() => new ObservableCollection<IDocmanBorderPrinciple>(GetimosDataCollection().GroupBy(p => Convert.ToString(((ImosDataBase)p).GetValue("NAME")) ?? "", StringComparer.OrdinalIgnoreCase).Select(g => g.First()));

        public static ObservableCollection<DataListElement> GetDistinctNameList(ISQLConnect sqlConnect) { var c = new DocmanBorderPrincipleCollection(sqlConnect); return c.ToNameList(c.GetimosDataCollection(), "NAME", true); }
    }
}

// Stand-in for imos.Data.Model.Favorites.FavoritesCollection: the rows of table FAVORITES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Favorites
{
    public class FavoritesCollection : ImosCollection<IFavorites>
    {
        public FavoritesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Favorites(c)) { }

        /// <summary>Copies the favourites of one order to another; the number copied.</summary>

        public static int CopyAllFavorites(ISQLConnect sqlConnect, string oldOrderName, string newOrderName)
                {
                    var table = ImosTableStore.Table("FAVORITES");
                    var rows = table.Select(Where("ORDERNAME", oldOrderName));
                    foreach (var row in rows)
                    {
                        row["ORDERNAME"] = newOrderName;
                        table.Insert(row, null);
                    }
                    return rows.Count;
                }
    }
}

// Stand-in for imos.Data.Model.Favorites.Favorites: a record of table FAVORITES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Favorites
{
    public class Favorites : ImosDataBase, IFavorites
    {
        public Favorites(ISQLConnect sqlConnect) : base(sqlConnect, "FAVORITES", "NAME") { }
    }
}

// Stand-in for imos.Data.Model.Favorites.IFavorites: a record of table FAVORITES of the host's database (see Favorites).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Favorites
{
    public interface IFavorites : IimosData
    {
    }
}

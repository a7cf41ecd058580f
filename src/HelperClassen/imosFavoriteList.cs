using System.Collections.Generic;
using System.Linq;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// The favourites of each favourite list type, most recently chosen first, kept in the
    /// favourite list records.
    /// </summary>
    public class imosFavoriteList : IimosFavoriteList
    {
        private ISQLConnect _sqlConnect;

        public ISQLConnect SqlConnect
        {
            get
            {
                if (_sqlConnect == null) ServiceLocator.TryResolve(out _sqlConnect);
                return _sqlConnect;
            }
        }

        /// <summary>
        /// While disabled the lists are empty and nothing is recorded.
        /// </summary>
        public bool Disabled { get; set; }

        public IEnumerable<DataListElement> GetList(EnumShare.FavoriteListType type)
        {
            return GetList<DataListElement>(type);
        }

        public IEnumerable<DataListElement> GetList<T>(EnumShare.FavoriteListType type) where T : DataListElement, new()
        {
            return Favorites(type).Select((f, i) => (DataListElement)new T { Index = i, Name = f.Name, Key = f.Name }).ToList();
        }

        public IEnumerable<DataListElement> GetListForSelection(EnumShare.FavoriteListType type)
        {
            return GetList(type);
        }

        /// <summary>
        /// Puts the name on top of the list, adding it when it is not there yet.
        /// </summary>
        public void SelectFavorite(EnumShare.FavoriteListType type, string name)
        {
            if (Disabled || string.IsNullOrEmpty(name))
            {
                return;
            }

            var favorites = Favorites(type).Where(f => f.Name != name).ToList();
            var selected = new Imosfavoritelist(SqlConnect) { Type = (int)type, Name = name, Seqnum = 1 };
            selected.Delete();
            selected.Insert();
            for (int i = 0; i < favorites.Count; i++)
            {
                favorites[i].Seqnum = i + 2;
                favorites[i].Update();
            }
        }

        public bool RemoveFavourite(EnumShare.FavoriteListType type, string name)
        {
            return new Imosfavoritelist(SqlConnect) { Type = (int)type, Name = name }.Delete() > 0;
        }

        private IEnumerable<Imosfavoritelist> Favorites(EnumShare.FavoriteListType type)
        {
            if (Disabled)
            {
                return new Imosfavoritelist[0];
            }
            return new ImosfavoritelistCollection(SqlConnect).GetimosDataCollection((int)type).OrderBy(f => f.Seqnum);
        }
    }
}

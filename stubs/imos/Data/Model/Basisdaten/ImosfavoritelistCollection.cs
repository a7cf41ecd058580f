// Stand-in for imos.Data.Model.Basisdaten.ImosfavoritelistCollection: the favourites of one list type.
using System.Collections.ObjectModel;

namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// Favourites filtered by TYPE through GetimosDataCollection(type).
    /// </summary>
    public class ImosfavoritelistCollection : ImosCollection<Imosfavoritelist>
    {
        public ImosfavoritelistCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Imosfavoritelist(c)) { }

        public ObservableCollection<Imosfavoritelist> GetimosDataCollection(int type) => GetimosDataCollection(Where("TYPE", type));
    }
}

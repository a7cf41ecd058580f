// Stand-in for imos.Data.Model.Bauteile.KeyValuePairsCollection: the rows of table KEYVALUEPAIRS.
using System.Collections.ObjectModel;

namespace imos.Data.Model.Bauteile
{
    public class KeyValuePairsCollection : ImosCollection<IKeyValuePairs>
    {
        public KeyValuePairsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new KeyValuePairs(c)) { }

        /// <summary>The stored parameters (XKEY, XVALUE) of the element of that name.</summary>
        public ObservableCollection<IKeyValuePairs> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));
    }
}

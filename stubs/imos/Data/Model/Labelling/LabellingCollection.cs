// Stand-in for imos.Data.Model.Labelling.LabellingCollection: the rows of the labelling definitions (table LABELLING).
using System.Collections.ObjectModel;

namespace imos.Data.Model.Labelling
{
    public class LabellingCollection : ImosCollection<ILabelling>
    {
        public LabellingCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Labelling(c)) { }

        /// <summary>The rows of the definition of that name.</summary>
        public ObservableCollection<ILabelling> GetimosDataCollection(string name) => GetimosDataCollection(Where("NAME", name));

        /// <summary>Deletes the rows of the definition of that name; the number deleted.</summary>
        public static int DeleteAll(ISQLConnect sqlConnect, string name)
        {
            return new LabellingCollection(sqlConnect).DeleteAll(Where("NAME", name));
        }
    }
}

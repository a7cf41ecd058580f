// Stand-in for imos.Data.Model.Labelling.LabellingPrimCollection: the labelling principles (table LABELLINGPRIM).
using System.Collections.ObjectModel;

namespace imos.Data.Model.Labelling
{
    public class LabellingPrimCollection : ImosCollection<ILabellingPrim>
    {
        public LabellingPrimCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new LabellingPrim(c)) { }

        /// <summary>Every stored principle, as the favourites list offers them.</summary>
        public ObservableCollection<ILabellingPrim> GetimosDataFavoriteItemCollection() => GetimosDataCollection();
    }
}

// Stand-in for imos.Data.Model.Labelling.ILabellingPrim: a labelling principle (table LABELLINGPRIM).
namespace imos.Data.Model.Labelling
{
    public interface ILabellingPrim : IimosData
    {
        string Description { get; set; }

        string Name { get; set; }

        string Picture { get; set; }
    }
}

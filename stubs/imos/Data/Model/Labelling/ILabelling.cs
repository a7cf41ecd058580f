// Stand-in for imos.Data.Model.Labelling.ILabelling: a row of a labelling definition (table LABELLING).
namespace imos.Data.Model.Labelling
{
    public interface ILabelling : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Labelling.IDocmanBorderPrinciple: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Labelling
{
    public interface IDocmanBorderPrinciple : IimosData
    {
    }
}

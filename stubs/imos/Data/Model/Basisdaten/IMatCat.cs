// Stand-in for imos.Data.Model.Basisdaten.IMatCat: a material category (table MATCAT).
namespace imos.Data.Model.Basisdaten
{
    public interface IMatCat : IimosData
    {
        int GrainHatch { get; set; }

        int GrainSymbl { get; set; }

        string Hatch { get; set; }
    }
}

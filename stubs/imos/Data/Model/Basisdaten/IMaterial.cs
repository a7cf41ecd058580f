// Stand-in for imos.Data.Model.Basisdaten.IMaterial: a material (table MATERIAL).
namespace imos.Data.Model.Basisdaten
{
    public interface IMaterial : IimosData
    {
        int CPlusF { get; set; }

        float CPlusV { get; set; }

        float CPlusV_Y { get; set; }

        int Grain { get; set; }

        string Producer { get; set; }

        float Thk { get; set; }
    }
}

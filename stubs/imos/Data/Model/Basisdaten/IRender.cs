// Stand-in for imos.Data.Model.Basisdaten.IRender: a colour principle (table RENDER).
namespace imos.Data.Model.Basisdaten
{
    public interface IRender : IimosData
    {
        string Code1 { get; set; }

        string Code2 { get; set; }

        string Code3 { get; set; }

        string Render_Mat { get; set; }

        float Rotation { get; set; }

        string SCFactor { get; set; }

        string SCost { get; set; }

        float Scalefakt { get; set; }

        bool UseAtCeiling { get; set; }

        bool UseAtFloor { get; set; }

        bool UseAtWall { get; set; }

        bool UseAtWindow { get; set; }
    }
}

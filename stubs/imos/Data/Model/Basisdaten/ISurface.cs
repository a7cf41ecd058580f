// Stand-in for imos.Data.Model.Basisdaten.ISurface: a surface (table SURFACE).
namespace imos.Data.Model.Basisdaten
{
    public interface ISurface : IimosData
    {
        string Bestellung { get; set; }

        float CFactor { get; set; }

        int CPlusF { get; set; }

        float CPlusV { get; set; }

        float CPlusV_Y { get; set; }

        string Class_Cut { get; set; }

        string Comment { get; set; }

        float Cost { get; set; }

        int CreateVPart { get; set; }

        bool EnableWorkflow { get; set; }

        int Grain { get; set; }

        string OrderId { get; set; }

        string Producer { get; set; }

        string Render_Prz { get; set; }

        string SCFactor { get; set; }

        string SCost { get; set; }

        string SThk { get; set; }

        string SThk_Ord { get; set; }

        string SurfCat { get; set; }

        int Surf_Type { get; set; }

        string Text { get; set; }

        float Thk { get; set; }

        float Thk_Ord { get; set; }

        string VPart_Mat { get; set; }
    }
}

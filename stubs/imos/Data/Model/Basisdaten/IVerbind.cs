// Stand-in for imos.Data.Model.Basisdaten.IVerbind: a connector (table VERBIND).
namespace imos.Data.Model.Basisdaten
{
    public interface IVerbind : IimosData
    {
        string Artikelnr { get; set; }

        float Cost { get; set; }

        string D_Name { get; set; }

        string OrderId { get; set; }

        string SCFactor { get; set; }

        int Type { get; set; }

        string Visugrad { get; set; }
    }
}

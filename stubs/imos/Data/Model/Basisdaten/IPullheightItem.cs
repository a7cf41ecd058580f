// Stand-in for imos.Data.Model.Basisdaten.IPullheightItem: a pull height principle entry (table PULLHEIGHTITEM).
namespace imos.Data.Model.Basisdaten
{
    public interface IPullheightItem : IimosData
    {
        string AbstOben { get; set; }

        string AbstUnten { get; set; }

        bool? Aktiv { get; set; }

        string Fangradius { get; set; }

        string Hoehen { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IUsersCalculationPrinciple: a user calculation principle (table USERSCALCULATIONPRINCIPLE).
namespace imos.Data.Model.Basisdaten
{
    public interface IUsersCalculationPrinciple : IimosData
    {
        string Comment { get; set; }

        string Currency { get; set; }

        float ExchangeFactor { get; set; }

        float MwSt { get; set; }

        string Name { get; set; }

        int Rndprec { get; set; }

        float ShippingAbsolut { get; set; }

        float ShippingPercent { get; set; }
    }
}

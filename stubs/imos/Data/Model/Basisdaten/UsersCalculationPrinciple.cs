// Stand-in for imos.Data.Model.Basisdaten.UsersCalculationPrinciple: a user calculation principle (table USERSCALCULATIONPRINCIPLE).
namespace imos.Data.Model.Basisdaten
{
    public class UsersCalculationPrinciple : ImosDataBase, IUsersCalculationPrinciple
    {
        public UsersCalculationPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "USERSCALCULATIONPRINCIPLE", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Currency { get => Get<string>("CURRENCY"); set => Set("CURRENCY", value); }

        public float ExchangeFactor { get => Get<float>("EXCHANGEFACTOR"); set => Set("EXCHANGEFACTOR", value); }

        public float MwSt { get => Get<float>("MWST"); set => Set("MWST", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Rndprec { get => Get<int>("RNDPREC"); set => Set("RNDPREC", value); }

        public float ShippingAbsolut { get => Get<float>("SHIPPINGABSOLUT"); set => Set("SHIPPINGABSOLUT", value); }

        public float ShippingPercent { get => Get<float>("SHIPPINGPERCENT"); set => Set("SHIPPINGPERCENT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }
    }
}

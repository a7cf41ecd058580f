// Stand-in for imos.Data.Model.Basisdaten.Verbind: a connector (table VERBIND).
namespace imos.Data.Model.Basisdaten
{
    public class Verbind : ImosDataBase, IVerbind
    {
        public Verbind(ISQLConnect sqlConnect) : base(sqlConnect, "VERBIND", "NAME") { }

        public string Artikelnr { get => Get<string>("ARTIKELNR"); set => Set("ARTIKELNR", value); }

        public float Cost { get => Get<float>("COST"); set => Set("COST", value); }

        public string D_Name { get => Get<string>("D_NAME"); set => Set("D_NAME", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string OrderId { get => Get<string>("ORDERID"); set => Set("ORDERID", value); }

        public string SCFactor { get => Get<string>("SCFACTOR"); set => Set("SCFACTOR", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public string Visugrad { get => Get<string>("VISUGRAD"); set => Set("VISUGRAD", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("VERBIND").Delete(Where("NAME", name));
        }
    }
}

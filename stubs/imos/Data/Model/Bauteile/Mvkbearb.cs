// Stand-in for imos.Data.Model.Bauteile.Mvkbearb: a machining of a multi-part element (table MVKBEARB: NAME, CHILDNUM, NR).
namespace imos.Data.Model.Bauteile
{
    public class Mvkbearb : ImosDataBase
    {
        public Mvkbearb(ISQLConnect sqlConnect) : base(sqlConnect, "MVKBEARB", "NAME", "CHILDNUM", "NR") { }

        public int ChildNum { get => Get<int>("CHILDNUM"); set => Set("CHILDNUM", value); }

        public float EPlinx { get => Get<float>("EPLINX"); set => Set("EPLINX", value); }

        public float EPliny { get => Get<float>("EPLINY"); set => Set("EPLINY", value); }

        public float EPlinz { get => Get<float>("EPLINZ"); set => Set("EPLINZ", value); }

        public int End_Pt_I { get => Get<int>("END_PT_I"); set => Set("END_PT_I", value); }

        public int Insert_I { get => Get<int>("INSERT_I"); set => Set("INSERT_I", value); }

        public string KMSName { get => Get<string>("KMSNAME"); set => Set("KMSNAME", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }
    }
}

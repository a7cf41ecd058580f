// Stand-in for imos.Data.Model.Organizer.CutlistPrinciple: a cut-list principle (table CUTLISTPRINCIPLE, key NAME).
namespace imos.Data.Model.Organizer
{
    public class CutlistPrinciple : ImosDataBase
    {
        public CutlistPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "CUTLISTPRINCIPLE", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

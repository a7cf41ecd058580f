// Stand-in for imos.Data.Model.Langteile.LngKranl: a record of table LNG_KRANL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngKranl : ImosDataBase, ILngKranl
    {
        public LngKranl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_KRANL", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

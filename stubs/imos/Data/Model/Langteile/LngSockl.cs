// Stand-in for imos.Data.Model.Langteile.LngSockl: a record of table LNG_SOCKL of the host's database (key NAME).
namespace imos.Data.Model.Langteile
{
    public class LngSockl : ImosDataBase, ILngSockl
    {
        public LngSockl(ISQLConnect sqlConnect) : base(sqlConnect, "LNG_SOCKL", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Surface: a record of table SURF of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Surface : ImosDataBase, ISurface
    {
        public Surface(ISQLConnect sqlConnect) : base(sqlConnect, "SURF", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

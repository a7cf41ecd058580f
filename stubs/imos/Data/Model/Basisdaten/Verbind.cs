// Stand-in for imos.Data.Model.Basisdaten.Verbind: a record of table VERBIND of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Verbind : ImosDataBase, IVerbind
    {
        public Verbind(ISQLConnect sqlConnect) : base(sqlConnect, "VERBIND", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Render: a record of table RENDER of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Render : ImosDataBase, IRender
    {
        public Render(ISQLConnect sqlConnect) : base(sqlConnect, "RENDER", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

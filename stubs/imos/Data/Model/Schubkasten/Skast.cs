// Stand-in for imos.Data.Model.Schubkasten.Skast: a record of table SKAST of the host's database (key NAME).
namespace imos.Data.Model.Schubkasten
{
    public class Skast : ImosDataBase, ISkast
    {
        public Skast(ISQLConnect sqlConnect) : base(sqlConnect, "SKAST", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}

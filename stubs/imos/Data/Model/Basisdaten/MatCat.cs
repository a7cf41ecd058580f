// Stand-in for imos.Data.Model.Basisdaten.MatCat: a record of table MATCAT of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class MatCat : ImosDataBase, IMatCat
    {
        public MatCat(ISQLConnect sqlConnect) : base(sqlConnect, "MATCAT", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Artikel.Anglclie: the rows of an article in table ANGLCLIE of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglclie : ImosDataBase
    {
        public Anglclie(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLCLIE", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglclie(sqlConnect).Delete(Where("NAME", name));
    }
}

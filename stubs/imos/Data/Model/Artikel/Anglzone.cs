// Stand-in for imos.Data.Model.Artikel.Anglzone: the rows of an article in table ANGLZONE of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglzone : ImosDataBase
    {
        public Anglzone(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLZONE", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglzone(sqlConnect).Delete(Where("NAME", name));
    }
}

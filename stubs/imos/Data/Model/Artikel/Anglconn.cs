// Stand-in for imos.Data.Model.Artikel.Anglconn: the rows of an article in table ANGLCONN of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglconn : ImosDataBase
    {
        public Anglconn(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLCONN", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglconn(sqlConnect).Delete(Where("NAME", name));
    }
}

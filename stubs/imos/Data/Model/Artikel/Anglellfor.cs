// Stand-in for imos.Data.Model.Artikel.Anglellfor: the rows of an article in table ANGLELLFOR of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglellfor : ImosDataBase
    {
        public Anglellfor(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLELLFOR", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglellfor(sqlConnect).Delete(Where("NAME", name));
    }
}

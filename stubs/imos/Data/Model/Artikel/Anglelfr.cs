// Stand-in for imos.Data.Model.Artikel.Anglelfr: the rows of an article in table ANGLELFR of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglelfr : ImosDataBase
    {
        public Anglelfr(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLELFR", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglelfr(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Artikel.Anglgrtx: the rows of an article in table ANGLGRTX of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglgrtx : ImosDataBase
    {
        public Anglgrtx(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLGRTX", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglgrtx(sqlConnect).Delete(Where("NAME", name));
    }
}

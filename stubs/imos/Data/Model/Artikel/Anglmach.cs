// Stand-in for imos.Data.Model.Artikel.Anglmach: the rows of an article in table ANGLMACH of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglmach : ImosDataBase
    {
        public Anglmach(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLMACH", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglmach(sqlConnect).Delete(Where("NAME", name));
    }
}

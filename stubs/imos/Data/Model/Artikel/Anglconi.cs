// Stand-in for imos.Data.Model.Artikel.Anglconi: the rows of an article in table ANGLCONI of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglconi : ImosDataBase
    {
        public Anglconi(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLCONI", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglconi(sqlConnect).Delete(Where("NAME", name));
    }
}

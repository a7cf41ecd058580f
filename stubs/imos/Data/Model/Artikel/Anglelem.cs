// Stand-in for imos.Data.Model.Artikel.Anglelem: the rows of an article in table ANGLELEM of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglelem : ImosDataBase
    {
        public Anglelem(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLELEM", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglelem(sqlConnect).Delete(Where("NAME", name));
    }
}

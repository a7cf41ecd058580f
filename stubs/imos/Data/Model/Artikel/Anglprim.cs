// Stand-in for imos.Data.Model.Artikel.Anglprim: the rows of an article in table ANGLPRIM of the host's database (key NAME).
namespace imos.Data.Model.Artikel
{
    public class Anglprim : ImosDataBase
    {
        public Anglprim(ISQLConnect sqlConnect) : base(sqlConnect, "ANGLPRIM", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Anglprim(sqlConnect).Delete(Where("NAME", name));
    }
}

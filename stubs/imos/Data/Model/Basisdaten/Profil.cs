// Stand-in for imos.Data.Model.Basisdaten.Profil: a record of table PROFIL of the host's database (key NAME).
namespace imos.Data.Model.Basisdaten
{
    public class Profil : ImosDataBase, IProfil
    {
        public Profil(ISQLConnect sqlConnect) : base(sqlConnect, "PROFIL", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

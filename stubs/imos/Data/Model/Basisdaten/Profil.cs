// Stand-in for imos.Data.Model.Basisdaten.Profil: a record of table PROFIL of the host's database (a profile has a row per thickness, key NAME and THK).
using System.Linq;

namespace imos.Data.Model.Basisdaten
{
    public class Profil : ImosDataBase, IProfil
    {
        public Profil(ISQLConnect sqlConnect) : base(sqlConnect, "PROFIL", "NAME", "THK") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Render_Prz { get => Get<string>("RENDER_PRZ"); set => Set("RENDER_PRZ", value); }

        public float Thk { get => Get<float>("THK"); set => Set("THK", value); }

        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Fills the record from the row of that profile with the lowest thickness; 1, or -1 when the profile has none.</summary>
        public int ReadLowestThk(string name)
        {
            var row = Table.Select(Where("NAME", name)).OrderBy(r => r.TryGetValue("THK", out object thk) && thk != null ? System.Convert.ToSingle(thk, System.Globalization.CultureInfo.InvariantCulture) : 0f).FirstOrDefault();
            if (row == null)
                return -1;
            Fill(row);
            return 1;
        }
    }
}

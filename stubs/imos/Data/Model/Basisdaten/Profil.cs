// Stand-in for imos.Data.Model.Basisdaten.Profil: a profile in one thickness (table PROFIL: NAME, THK).
using System.Linq;

namespace imos.Data.Model.Basisdaten
{
    public class Profil : MatSurfProfil, IProfil
    {
        public Profil(ISQLConnect sqlConnect) : base(sqlConnect, "PROFIL", "NAME", "THK") { }

        public float Cplusstaer { get => Get<float>("CPLUSSTAER"); set => Set("CPLUSSTAER", value); }

        public float Prfde { get => Get<float>("PRFDE"); set => Set("PRFDE", value); }

        public string Prfdescr { get => Get<string>("PRFDESCR"); set => Set("PRFDESCR", value); }

        public float Prfhgt { get => Get<float>("PRFHGT"); set => Set("PRFHGT", value); }

        public string Prfmat { get => Get<string>("PRFMAT"); set => Set("PRFMAT", value); }

        public int Prfws { get => Get<int>("PRFWS"); set => Set("PRFWS", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the profile of that name and thickness; 1, or -1 when there is none.</summary>
        public int Read(string name, float thk) => Read(Where("NAME", name), Where("THK", thk));

        /// <summary>Reads the thinnest profile of that name; 1, or -1 when there is none.</summary>
        public int ReadLowestThk(string name)
        {
            var row = Table.Select(Where("NAME", name)).OrderBy(r => System.Convert.ToSingle(r["THK"], System.Globalization.CultureInfo.InvariantCulture)).FirstOrDefault();
            if (row == null)
                return -1;
            Fill(row);
            return 1;
        }

        /// <summary>Deletes the profile of that name and thickness; the number deleted.</summary>
        public int Delete(string name, float thk) => Delete(Where("NAME", name), Where("THK", thk));

        /// <summary>Deletes every thickness of the profile of that name (a temporary one the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("PROFIL").Delete(Where("NAME", name));
        }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Korp_Vor: a record of table KORP_VOR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Schubkasten;

namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// KORP_VOR record keyed by NAME; Read(name) fills it from the matching row, and the static
    /// Delete removes the rows of that NAME, ignoring temporary.
    /// </summary>
    public class Korp_Vor : ImosDataBase, IKorp_Vor
    {
        public Korp_Vor(ISQLConnect sqlConnect) : base(sqlConnect, "KORP_VOR", "NAME") { }

        public string CPNam_Door { get => Get<string>("CPNAM_DOOR"); set => Set("CPNAM_DOOR", value); }

        public string CPNam_Draw { get => Get<string>("CPNAM_DRAW"); set => Set("CPNAM_DRAW", value); }

        public string CPNam_El_B { get => Get<string>("CPNAM_EL_B"); set => Set("CPNAM_EL_B", value); }

        public string CPNam_Ko_B { get => Get<string>("CPNAM_KO_B"); set => Set("CPNAM_KO_B", value); }

        public string CPNam_Korp { get => Get<string>("CPNAM_KORP"); set => Set("CPNAM_KORP", value); }

        public string CPNam_Korp2 { get => Get<string>("CPNAM_KORP2"); set => Set("CPNAM_KORP2", value); }

        public string CPNam_Mits { get => Get<string>("CPNAM_MITS"); set => Set("CPNAM_MITS", value); }

        public string CPNam_Ob_B { get => Get<string>("CPNAM_OB_B"); set => Set("CPNAM_OB_B", value); }

        public string CPNam_Ruec { get => Get<string>("CPNAM_RUEC"); set => Set("CPNAM_RUEC", value); }

        public string CPNam_Sock { get => Get<string>("CPNAM_SOCK"); set => Set("CPNAM_SOCK", value); }

        public string CPNam_Un_B { get => Get<string>("CPNAM_UN_B"); set => Set("CPNAM_UN_B", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Korp_Vor(sqlConnect).Delete(Where("NAME", name));
    }
}

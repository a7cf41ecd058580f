// Stand-in for imos.Data.Model.PXM.CamDlMachining: a machining principle, a record of table CAMDLMACHINING of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachining : ImosDataBase, ICamDlMachining
    {
        public CamDlMachining(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINING", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public string MachiningType { get => Get<string>("MACHININGTYPE"); set => Set("MACHININGTYPE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new CamDlMachining(sqlConnect).Delete(Where("NAME", name));
    }
}

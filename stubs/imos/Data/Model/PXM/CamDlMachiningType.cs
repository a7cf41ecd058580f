// Stand-in for imos.Data.Model.PXM.CamDlMachiningType: a record of table CAMDLMACHININGTYPE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachiningType : ImosDataBase, ICamDlMachiningType
    {
        public CamDlMachiningType(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHININGTYPE", "NAME") { }

        public string MachiningType { get => Get<string>("MACHININGTYPE"); set => Set("MACHININGTYPE", value); }
    }
}

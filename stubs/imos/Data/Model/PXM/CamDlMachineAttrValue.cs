// Stand-in for imos.Data.Model.PXM.CamDlMachineAttrValue: a record of table CAMDLMACHINEATTRVALUE of the host's database (key MACHINE, ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineAttrValue : ImosDataBase, ICamDlMachineAttrValue
    {
        public CamDlMachineAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEATTRVALUE", "MACHINE", "ATTRIBUTE") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Machine { get => Get<string>("MACHINE"); set => Set("MACHINE", value); }
    }
}

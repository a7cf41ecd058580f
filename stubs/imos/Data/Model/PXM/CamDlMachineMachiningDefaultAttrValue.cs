// Stand-in for imos.Data.Model.PXM.CamDlMachineMachiningDefaultAttrValue: a record of table CAMDLMACHINEMACHININGDEFAULTATTRVALUE of the host's database (key NAME, the machine, and ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineMachiningDefaultAttrValue : ImosDataBase, ICamDlMachineMachiningDefaultAttrValue
    {
        public CamDlMachineMachiningDefaultAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEMACHININGDEFAULTATTRVALUE", "NAME", "ATTRIBUTE") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlToolTypeAttrValue: a record of table CAMDLTOOLTYPEATTRVALUE of the host's database (keys TOOLTYPE, NAME: one value per attribute of a tool type).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolTypeAttrValue : ImosDataBase, ICamDlToolTypeAttrValue
    {
        public CamDlToolTypeAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOLTYPEATTRVALUE", "TOOLTYPE", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string ToolType { get => Get<string>("TOOLTYPE"); set => Set("TOOLTYPE", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }
    }
}

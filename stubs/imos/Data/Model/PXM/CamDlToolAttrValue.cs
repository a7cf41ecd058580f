// Stand-in for imos.Data.Model.PXM.CamDlToolAttrValue: a record of table CAMDLTOOLATTRVALUE of the host's database (keys TOOL, NAME: one value per attribute of a tool).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolAttrValue : ImosDataBase, ICamDlToolAttrValue
    {
        public CamDlToolAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOLATTRVALUE", "TOOL", "NAME") { }

        public string Tool { get => Get<string>("TOOL"); set => Set("TOOL", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }
    }
}

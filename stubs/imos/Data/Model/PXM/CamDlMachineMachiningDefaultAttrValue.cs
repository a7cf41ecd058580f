// Stand-in for imos.Data.Model.PXM.CamDlMachineMachiningDefaultAttrValue: a record of table CAMDLMACHINEMACHININGDEFAULTATTRVALUE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineMachiningDefaultAttrValue : ImosDataBase, ICamDlMachineMachiningDefaultAttrValue
    {
        public CamDlMachineMachiningDefaultAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEMACHININGDEFAULTATTRVALUE", "NAME") { }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlTool: a record of table CAMDLTOOL of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlTool : ImosDataBase, ICamDlTool
    {
        public CamDlTool(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOL", "NAME") { }
    }
}

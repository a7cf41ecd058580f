// Stand-in for imos.Data.Model.PXM.CamDlFunction: a record of table CAMDLFUNCTION of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlFunction : ImosDataBase, ICamDlFunction
    {
        public CamDlFunction(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLFUNCTION", "NAME") { }

        public string FunctionName { get => Get<string>("FUNCTIONNAME"); set => Set("FUNCTIONNAME", value); }
    }
}

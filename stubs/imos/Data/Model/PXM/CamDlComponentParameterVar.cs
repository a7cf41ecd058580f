// Stand-in for imos.Data.Model.PXM.CamDlComponentParameterVar: a record of table CAMDLCOMPONENTPARAMETERVAR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlComponentParameterVar : ImosDataBase, ICamDlComponentParameterVar
    {
        public CamDlComponentParameterVar(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLCOMPONENTPARAMETERVAR", "NAME") { }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public string ParameterVar { get => Get<string>("PARAMETERVAR"); set => Set("PARAMETERVAR", value); }
    }
}

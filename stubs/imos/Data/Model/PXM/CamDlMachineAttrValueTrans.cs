// Stand-in for imos.Data.Model.PXM.CamDlMachineAttrValueTrans: a record of table CAMDLMACHINEATTRVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineAttrValueTrans : ImosDataBase, ICamDlMachineAttrValueTrans
    {
        public CamDlMachineAttrValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEATTRVALUETRANS", "NAME") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public string Picture { get => Get<string>("PICTURE"); set => Set("PICTURE", value); }
    }
}

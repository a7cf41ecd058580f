// Stand-in for imos.Data.Model.PXM.CamDlGlobalAttrValueTrans: a record of table CAMDLGLOBALATTRVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlGlobalAttrValueTrans : ImosDataBase, ICamDlGlobalAttrValueTrans
    {
        public CamDlGlobalAttrValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLGLOBALATTRVALUETRANS", "NAME") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}

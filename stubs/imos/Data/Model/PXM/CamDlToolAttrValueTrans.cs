// Stand-in for imos.Data.Model.PXM.CamDlToolAttrValueTrans: a record of table CAMDLTOOLATTRVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolAttrValueTrans : ImosDataBase, ICamDlToolAttrValueTrans
    {
        public CamDlToolAttrValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOLATTRVALUETRANS", "NAME") { }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }
    }
}

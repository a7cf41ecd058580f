// Stand-in for imos.Data.Model.PXM.CamDlPositioningValueTrans: a record of table CAMDLPOSITIONINGVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlPositioningValueTrans : ImosDataBase, ICamDlPositioningValueTrans
    {
        public CamDlPositioningValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLPOSITIONINGVALUETRANS", "NAME") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}

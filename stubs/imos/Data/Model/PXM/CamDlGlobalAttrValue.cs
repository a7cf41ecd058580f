// Stand-in for imos.Data.Model.PXM.CamDlGlobalAttrValue: a record of table CAMDLGLOBALATTRVALUE of the host's database (key ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlGlobalAttrValue : ImosDataBase, ICamDlGlobalAttrValue
    {
        public CamDlGlobalAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLGLOBALATTRVALUE", "ATTRIBUTE") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int DataType { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlMachineAttrName: a record of table CAMDLMACHINEATTRNAME of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineAttrName : ImosDataBase, ICamDlMachineAttrName
    {
        public CamDlMachineAttrName(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEATTRNAME", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int DataType { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public int Tooltip { get => Get<int>("TOOLTIP"); set => Set("TOOLTIP", value); }
    }
}

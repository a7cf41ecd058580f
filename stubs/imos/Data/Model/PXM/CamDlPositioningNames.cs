// Stand-in for imos.Data.Model.PXM.CamDlPositioningNames: a record of table CAMDLPOSITIONINGNAMES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlPositioningNames : ImosDataBase, ICamDlPositioningNames
    {
        public CamDlPositioningNames(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLPOSITIONINGNAMES", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int DataType { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }
    }
}

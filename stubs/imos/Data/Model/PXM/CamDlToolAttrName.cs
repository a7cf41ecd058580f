// Stand-in for imos.Data.Model.PXM.CamDlToolAttrName: a record of table CAMDLTOOLATTRNAME of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolAttrName : ImosDataBase, ICamDlToolAttrName
    {
        public CamDlToolAttrName(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOLATTRNAME", "NAME") { }

        public int Datatype { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}

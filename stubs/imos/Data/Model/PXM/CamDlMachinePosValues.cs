// Stand-in for imos.Data.Model.PXM.CamDlMachinePosValues: a record of table CAMDLMACHINEPOSVALUES of the host's database (key MACHINE, STOPTYPE and ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachinePosValues : ImosDataBase, ICamDlMachinePosValues
    {
        public CamDlMachinePosValues(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEPOSVALUES", "MACHINE", "STOPTYPE", "ATTRIBUTE") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Machine { get => Get<string>("MACHINE"); set => Set("MACHINE", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }

        public string StopType { get => Get<string>("STOPTYPE"); set => Set("STOPTYPE", value); }
    }
}

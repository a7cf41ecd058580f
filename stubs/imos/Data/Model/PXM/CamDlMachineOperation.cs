// Stand-in for imos.Data.Model.PXM.CamDlMachineOperation: a record of table CAMDLMACHINEOPERATION of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineOperation : ImosDataBase, ICamDlMachineOperation
    {
        public CamDlMachineOperation(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEOPERATION", "NAME") { }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public string Immersion { get => Get<string>("IMMERSION"); set => Set("IMMERSION", value); }

        public string Machine { get => Get<string>("MACHINE"); set => Set("MACHINE", value); }

        public string MachiningType { get => Get<string>("MACHININGTYPE"); set => Set("MACHININGTYPE", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }

        public string StartEndPoint { get => Get<string>("STARTENDPOINT"); set => Set("STARTENDPOINT", value); }
    }
}

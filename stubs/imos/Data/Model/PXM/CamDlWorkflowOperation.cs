// Stand-in for imos.Data.Model.PXM.CamDlWorkflowOperation: a record of table CAMDLWORKFLOWOPERATION of the host's database (key WORKFLOW, STEP, POSITION, SEQUENCENUM).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowOperation : ImosDataBase, ICamDlWorkflowOperation
    {
        public CamDlWorkflowOperation(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLWORKFLOWOPERATION", "WORKFLOW", "STEP", "POSITION", "SEQUENCENUM") { }

        public string Workflow { get => Get<string>("WORKFLOW"); set => Set("WORKFLOW", value); }

        public int Step { get => Get<int>("STEP"); set => Set("STEP", value); }

        public int Position { get => Get<int>("POSITION"); set => Set("POSITION", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }

        public string StopType { get => Get<string>("STOPTYPE"); set => Set("STOPTYPE", value); }

        public string MachiningType { get => Get<string>("MACHININGTYPE"); set => Set("MACHININGTYPE", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public string Immersion { get => Get<string>("IMMERSION"); set => Set("IMMERSION", value); }

        public string StartEndPoint { get => Get<string>("STARTENDPOINT"); set => Set("STARTENDPOINT", value); }
    }
}

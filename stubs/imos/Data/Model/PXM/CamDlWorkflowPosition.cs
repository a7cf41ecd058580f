// Stand-in for imos.Data.Model.PXM.CamDlWorkflowPosition: a record of table CAMDLWORKFLOWPOSITION of the host's database (key WORKFLOW, STEP, POSITION).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowPosition : ImosDataBase, ICamDlWorkflowPosition
    {
        public CamDlWorkflowPosition(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLWORKFLOWPOSITION", "WORKFLOW", "STEP", "POSITION") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int ConditionId { get => Get<int>("CONDITIONID"); set => Set("CONDITIONID", value); }

        public bool LinkedPosMachine { get => Get<bool>("LINKEDPOSMACHINE"); set => Set("LINKEDPOSMACHINE", value); }

        public int OrType { get => Get<int>("ORTYPE"); set => Set("ORTYPE", value); }

        public int Position { get => Get<int>("POSITION"); set => Set("POSITION", value); }

        public int Step { get => Get<int>("STEP"); set => Set("STEP", value); }

        public string StopType { get => Get<string>("STOPTYPE"); set => Set("STOPTYPE", value); }

        public string Workflow { get => Get<string>("WORKFLOW"); set => Set("WORKFLOW", value); }
    }
}

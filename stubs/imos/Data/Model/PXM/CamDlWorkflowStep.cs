// Stand-in for imos.Data.Model.PXM.CamDlWorkflowStep: a record of table CAMDLWORKFLOWSTEP of the host's database (key WORKFLOW, STEP).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowStep : ImosDataBase, ICamDlWorkflowStep
    {
        public CamDlWorkflowStep(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLWORKFLOWSTEP", "WORKFLOW", "STEP") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Machine { get => Get<string>("MACHINE"); set => Set("MACHINE", value); }

        public int Step { get => Get<int>("STEP"); set => Set("STEP", value); }

        public string Workflow { get => Get<string>("WORKFLOW"); set => Set("WORKFLOW", value); }
    }
}

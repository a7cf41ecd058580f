// Stand-in for imos.Data.Model.PXM.CamDlWorkflowPosValues: a record of table CAMDLWORKFLOWPOSVALUES of the host's database (key WORKFLOW, STEP, POSITION, SEQUENCENUM).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowPosValues : ImosDataBase, ICamDlWorkflowPosValues
    {
        public CamDlWorkflowPosValues(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLWORKFLOWPOSVALUES", "WORKFLOW", "STEP", "POSITION", "SEQUENCENUM") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int Position { get => Get<int>("POSITION"); set => Set("POSITION", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }

        public int Step { get => Get<int>("STEP"); set => Set("STEP", value); }

        public string Workflow { get => Get<string>("WORKFLOW"); set => Set("WORKFLOW", value); }
    }
}

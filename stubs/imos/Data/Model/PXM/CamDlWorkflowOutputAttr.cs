// Stand-in for imos.Data.Model.PXM.CamDlWorkflowOutputAttr: a record of table CAMDLWORKFLOWOUTPUTATTR of the host's database (key WORKFLOW, STEP, ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowOutputAttr : ImosDataBase, ICamDlWorkflowOutputAttr
    {
        public CamDlWorkflowOutputAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLWORKFLOWOUTPUTATTR", "WORKFLOW", "STEP", "ATTRIBUTE") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Attrvalue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Workflow { get => Get<string>("WORKFLOW"); set => Set("WORKFLOW", value); }

        public int Step { get => Get<int>("STEP"); set => Set("STEP", value); }
    }
}

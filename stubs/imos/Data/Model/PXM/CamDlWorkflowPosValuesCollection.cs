// Stand-in for imos.Data.Model.PXM.CamDlWorkflowPosValuesCollection: the rows of table CAMDLWORKFLOWPOSVALUES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowPosValuesCollection : ImosCollection<ICamDlWorkflowPosValues>
    {
        public CamDlWorkflowPosValuesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlWorkflowPosValues(c)) { }

        public CamDlWorkflowPosValuesCollection(ISQLConnect sqlConnect, string workflowName, int step, int position) : base(sqlConnect, c => new CamDlWorkflowPosValues(c), Where("WORKFLOW", workflowName), Where("STEP", step), Where("POSITION", position)) { }
    }
}

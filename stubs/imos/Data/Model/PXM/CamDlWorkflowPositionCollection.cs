// Stand-in for imos.Data.Model.PXM.CamDlWorkflowPositionCollection: the rows of table CAMDLWORKFLOWPOSITION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowPositionCollection : ImosCollection<ICamDlWorkflowPosition>
    {
        public CamDlWorkflowPositionCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlWorkflowPosition(c)) { }

        public CamDlWorkflowPositionCollection(ISQLConnect sqlConnect, string workflowName, int step) : base(sqlConnect, c => new CamDlWorkflowPosition(c), Where("WORKFLOW", workflowName), Where("STEP", step)) { }
    }
}

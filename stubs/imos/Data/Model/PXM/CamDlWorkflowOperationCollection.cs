// Stand-in for imos.Data.Model.PXM.CamDlWorkflowOperationCollection: the rows of table CAMDLWORKFLOWOPERATION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowOperationCollection : ImosCollection<ICamDlWorkflowOperation>
    {
        public CamDlWorkflowOperationCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlWorkflowOperation(c)) { }

        public CamDlWorkflowOperationCollection(ISQLConnect sqlConnect, string workflowName, int step, int position) : base(sqlConnect, c => new CamDlWorkflowOperation(c), Where("WORKFLOW", workflowName), Where("STEP", step), Where("POSITION", position)) { }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlWorkflowStepCollection: the rows of table CAMDLWORKFLOWSTEP.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowStepCollection : ImosCollection<ICamDlWorkflowStep>
    {
        public CamDlWorkflowStepCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlWorkflowStep(c)) { }

        public CamDlWorkflowStepCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlWorkflowStep(c), Where("WORKFLOW", name)) { }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlWorkflowOutputAttrCollection: the rows of table CAMDLWORKFLOWOUTPUTATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlWorkflowOutputAttrCollection : ImosCollection<ICamDlWorkflowOutputAttr>
    {
        public CamDlWorkflowOutputAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlWorkflowOutputAttr(c)) { }

        public CamDlWorkflowOutputAttrCollection(ISQLConnect sqlConnect, string workflowName, int step) : base(sqlConnect, c => new CamDlWorkflowOutputAttr(c), Where("WORKFLOW", workflowName), Where("STEP", step)) { }
    }
}

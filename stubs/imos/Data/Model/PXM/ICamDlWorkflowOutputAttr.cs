// Stand-in for imos.Data.Model.PXM.ICamDlWorkflowOutputAttr: a record of table CAMDLWORKFLOWOUTPUTATTR of the host's database (see CamDlWorkflowOutputAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlWorkflowOutputAttr : IimosData
    {
    }
}

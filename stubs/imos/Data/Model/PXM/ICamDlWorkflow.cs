// Stand-in for imos.Data.Model.PXM.ICamDlWorkflow: a record of table CAMDLWORKFLOW of the host's database (see CamDlWorkflow).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlWorkflow : IimosData
    {
    }
}

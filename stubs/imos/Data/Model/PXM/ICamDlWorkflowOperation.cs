// Stand-in for imos.Data.Model.PXM.ICamDlWorkflowOperation: a record of table CAMDLWORKFLOWOPERATION of the host's database (see CamDlWorkflowOperation).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlWorkflowOperation : IimosData
    {
        string Workflow { get; set; }

        int Step { get; set; }

        int Position { get; set; }

        int SequenceNum { get; set; }

        string StopType { get; set; }
    }
}

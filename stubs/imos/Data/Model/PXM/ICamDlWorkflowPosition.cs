// Stand-in for imos.Data.Model.PXM.ICamDlWorkflowPosition: a record of table CAMDLWORKFLOWPOSITION of the host's database (see CamDlWorkflowPosition).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlWorkflowPosition : IimosData
    {
        string Comment { get; set; }

        int ConditionId { get; set; }

        bool LinkedPosMachine { get; set; }

        int OrType { get; set; }

        int Position { get; set; }

        int Step { get; set; }

        string StopType { get; set; }

        string Workflow { get; set; }
    }
}

// Stand-in for imos.Data.Model.PXM.ICamDlWorkflowStep: a record of table CAMDLWORKFLOWSTEP of the host's database (see CamDlWorkflowStep).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlWorkflowStep : IimosData
    {
        string Comment { get; set; }

        string Machine { get; set; }

        int Step { get; set; }

        string Workflow { get; set; }
    }
}

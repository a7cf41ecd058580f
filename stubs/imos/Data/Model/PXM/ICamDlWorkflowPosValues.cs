// Stand-in for imos.Data.Model.PXM.ICamDlWorkflowPosValues: a record of table CAMDLWORKFLOWPOSVALUES of the host's database (see CamDlWorkflowPosValues).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlWorkflowPosValues : IimosData
    {
        string AttrValue { get; set; }

        string Attribute { get; set; }

        int Position { get; set; }

        int SequenceNum { get; set; }

        int Step { get; set; }

        string Workflow { get; set; }
    }
}

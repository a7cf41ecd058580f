// Stand-in for imos.Data.Model.PXM.ICamDlMachinePosValues: a record of table CAMDLMACHINEPOSVALUES of the host's database (see CamDlMachinePosValues).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachinePosValues : IimosData
    {
        string AttrValue { get; set; }

        string Attribute { get; set; }

        string Machine { get; set; }

        int SequenceNum { get; set; }

        string StopType { get; set; }
    }
}

// Stand-in for imos.Data.Model.PXM.ICamDlMachineOperation: a record of table CAMDLMACHINEOPERATION of the host's database (see CamDlMachineOperation).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineOperation : IimosData
    {
        string Description { get; set; }

        string Immersion { get; set; }

        string MachiningType { get; set; }

        int SequenceNum { get; set; }

        string StartEndPoint { get; set; }
    }
}

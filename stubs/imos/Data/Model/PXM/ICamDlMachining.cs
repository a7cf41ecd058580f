// Stand-in for imos.Data.Model.PXM.ICamDlMachining: a record of table CAMDLMACHINING of the host's database (see CamDlMachining).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachining : IimosData
    {
        string Text { get; set; }

        string MachiningType { get; set; }
    }
}

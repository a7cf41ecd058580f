// Stand-in for imos.Data.Model.PXM.ICamDlMachine: a record of table CAMDLMACHINE of the host's database (see CamDlMachine).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachine : IimosData
    {
        string Comment { get; set; }

        string MachineClass { get; set; }

        string Supplier { get; set; }

        int ZeroOffset { get; set; }
    }
}

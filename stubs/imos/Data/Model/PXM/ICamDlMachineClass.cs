// Stand-in for imos.Data.Model.PXM.ICamDlMachineClass: a record of table CAMDLMACHINECLASS of the host's database (see CamDlMachineClass).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineClass : IimosData
    {
        string MachineClass { get; set; }

        int MsgNum { get; set; }
    }
}

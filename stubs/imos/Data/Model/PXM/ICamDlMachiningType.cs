// Stand-in for imos.Data.Model.PXM.ICamDlMachiningType: a record of table CAMDLMACHININGTYPE of the host's database (see CamDlMachiningType).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachiningType : IimosData
    {
        string MachiningType { get; set; }
    }
}

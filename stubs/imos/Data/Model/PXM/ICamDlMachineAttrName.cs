// Stand-in for imos.Data.Model.PXM.ICamDlMachineAttrName: a record of table CAMDLMACHINEATTRNAME of the host's database (see CamDlMachineAttrName).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineAttrName : IimosData
    {
    }
}

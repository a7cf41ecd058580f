// Stand-in for imos.Data.Model.PXM.ICamDlMachineAttrValueTrans: a record of table CAMDLMACHINEATTRVALUETRANS of the host's database (see CamDlMachineAttrValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineAttrValueTrans : IimosData
    {
        string AttrValue { get; set; }

        int MsgNum { get; set; }

        string Picture { get; set; }
    }
}

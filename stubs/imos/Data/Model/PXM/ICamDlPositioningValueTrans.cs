// Stand-in for imos.Data.Model.PXM.ICamDlPositioningValueTrans: a record of table CAMDLPOSITIONINGVALUETRANS of the host's database (see CamDlPositioningValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlPositioningValueTrans : IimosData
    {
        string AttrValue { get; set; }

        int MsgNum { get; set; }
    }
}

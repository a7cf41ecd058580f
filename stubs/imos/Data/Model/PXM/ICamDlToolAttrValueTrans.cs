// Stand-in for imos.Data.Model.PXM.ICamDlToolAttrValueTrans: a record of table CAMDLTOOLATTRVALUETRANS of the host's database (see CamDlToolAttrValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlToolAttrValueTrans : IimosData
    {
        int MsgNum { get; set; }

        string Value { get; set; }
    }
}

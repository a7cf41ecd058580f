// Stand-in for imos.Data.Model.PXM.ICamDlGlobalAttrValueTrans: a record of table CAMDLGLOBALATTRVALUETRANS of the host's database (see CamDlGlobalAttrValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlGlobalAttrValueTrans : IimosData
    {
        string AttrValue { get; set; }

        int MsgNum { get; set; }
    }
}

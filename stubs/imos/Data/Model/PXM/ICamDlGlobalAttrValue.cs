// Stand-in for imos.Data.Model.PXM.ICamDlGlobalAttrValue: a record of table CAMDLGLOBALATTRVALUE of the host's database (see CamDlGlobalAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlGlobalAttrValue : IimosData
    {
        string AttrValue { get; set; }

        string Attribute { get; set; }

        int DataType { get; set; }

        int MsgNum { get; set; }
    }
}

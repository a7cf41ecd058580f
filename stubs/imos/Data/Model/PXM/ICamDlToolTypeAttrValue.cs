// Stand-in for imos.Data.Model.PXM.ICamDlToolTypeAttrValue: a record of table CAMDLTOOLTYPEATTRVALUE of the host's database (see CamDlToolTypeAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlToolTypeAttrValue : IimosData
    {
        string Name { get; set; }

        string Value { get; set; }
    }
}

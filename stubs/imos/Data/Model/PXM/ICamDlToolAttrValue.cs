// Stand-in for imos.Data.Model.PXM.ICamDlToolAttrValue: a record of table CAMDLTOOLATTRVALUE of the host's database (see CamDlToolAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlToolAttrValue : IimosData
    {
        string Name { get; set; }

        string Value { get; set; }
    }
}

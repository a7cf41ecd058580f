// Stand-in for imos.Data.Model.PXM.ICamDlMachineAttrValue: a record of table CAMDLMACHINEATTRVALUE of the host's database (see CamDlMachineAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineAttrValue : IimosData
    {
        string AttrValue { get; set; }

        string Attribute { get; set; }
    }
}

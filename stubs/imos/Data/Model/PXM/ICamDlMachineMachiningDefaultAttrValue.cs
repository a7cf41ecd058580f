// Stand-in for imos.Data.Model.PXM.ICamDlMachineMachiningDefaultAttrValue: a record of table CAMDLMACHINEMACHININGDEFAULTATTRVALUE of the host's database (see CamDlMachineMachiningDefaultAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineMachiningDefaultAttrValue : IimosData
    {
        string Name { get; set; }

        string Attribute { get; set; }

        string AttrValue { get; set; }
    }
}

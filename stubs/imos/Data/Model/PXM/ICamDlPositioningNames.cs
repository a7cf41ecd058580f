// Stand-in for imos.Data.Model.PXM.ICamDlPositioningNames: a record of table CAMDLPOSITIONINGNAMES of the host's database (see CamDlPositioningNames).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlPositioningNames : IimosData
    {
        string Attribute { get; set; }

        int DataType { get; set; }

        int MsgNum { get; set; }
    }
}

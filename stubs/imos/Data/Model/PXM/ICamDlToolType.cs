// Stand-in for imos.Data.Model.PXM.ICamDlToolType: a record of table CAMDLTOOLTYPE of the host's database (see CamDlToolType).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlToolType : IimosData
    {
        int Geometry { get; set; }

        string Text { get; set; }
    }
}

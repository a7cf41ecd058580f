// Stand-in for imos.Data.Model.PXM.ICamDlToolAttrName: a record of table CAMDLTOOLATTRNAME of the host's database (see CamDlToolAttrName).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlToolAttrName : IimosData
    {
        int Datatype { get; set; }

        int MsgNum { get; set; }

        string Name { get; set; }
    }
}

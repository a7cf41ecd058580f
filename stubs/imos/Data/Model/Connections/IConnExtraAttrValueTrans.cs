// Stand-in for imos.Data.Model.Connections.IConnExtraAttrValueTrans: a record of table CONNEXTRAATTRVALUETRANS of the host's database (see ConnExtraAttrValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnExtraAttrValueTrans : IimosData
    {
        string Attribute { get; set; }

        string Connvalue { get; set; }

        int Msgnum { get; set; }
    }
}

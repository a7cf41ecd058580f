// Stand-in for imos.Data.Model.Connections.IConnExtraAttr: a record of table CONNEXTRAATTR of the host's database (see ConnExtraAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnExtraAttr : IimosData
    {
        string Attribute { get; set; }

        int Datatype { get; set; }

        int Msgnum { get; set; }
    }
}

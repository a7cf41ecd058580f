// Stand-in for imos.Data.Model.Basisdaten.IConnAttr: a record of table CONNATTR of the host's database (see ConnAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IConnAttr : IimosData
    {
        string Attribute { get; set; }

        int DataType { get; set; }

        int Msgnum { get; set; }
    }
}

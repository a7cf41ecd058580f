// Stand-in for imos.Data.Model.Basisdaten.IConnAttrValueTrans: a record of table CONNATTRVALUETRANS of the host's database (see ConnAttrValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IConnAttrValueTrans : IimosData
    {
        string Attribute { get; set; }

        string Connvalue { get; set; }

        int Msgnum { get; set; }
    }
}

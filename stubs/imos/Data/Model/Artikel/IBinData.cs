// Stand-in for imos.Data.Model.Artikel.IBinData: a record of table BINDATA of the host's database (see BinData).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Artikel
{
    public interface IBinData : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Bauteile.IKmsBearb: a record of table KMSBEARB of the host's database (see KmsBearb).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IKmsBearb : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Bauteile.ICSide: a record of table CSIDE of the host's database (see CSide).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface ICSide : IimosData
    {
    }
}

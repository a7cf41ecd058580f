// Stand-in for imos.Data.Model.Bauteile.IGriff: a record of table GRIFF of the host's database (see Griff).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IGriff : IimosData
    {
    }
}

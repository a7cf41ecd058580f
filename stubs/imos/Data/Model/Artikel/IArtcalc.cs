// Stand-in for imos.Data.Model.Artikel.IArtcalc: a record of table ARTCALC of the host's database (see Artcalc).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Artikel
{
    public interface IArtcalc : IimosData
    {
    }
}

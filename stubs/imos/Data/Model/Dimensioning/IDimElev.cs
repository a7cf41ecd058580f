// Stand-in for imos.Data.Model.Dimensioning.IDimElev: a record of table DIMELEV of the host's database (see DimElev).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimElev : IimosData
    {
        string Description { get; set; }

        float Dist_first { get; set; }

        float Dist_other { get; set; }
    }
}

// Stand-in for imos.Data.Model.Dimensioning.IDimPlan: a record of table DIMPLAN of the host's database (see DimPlan).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimPlan : IimosData
    {
        string Description { get; set; }

        float Dist_first { get; set; }

        float Dist_other { get; set; }
    }
}

// Stand-in for imos.Data.Model.Dimensioning.IDimPlanLines: a record of table DIMPLANLINES of the host's database (see DimPlanLines).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimPlanLines : IimosData
    {
        string Cad_Dimstyle { get; set; }

        string Condition { get; set; }

        string Description { get; set; }

        int DimType { get; set; }

        int LineNumber { get; set; }

        string Name { get; set; }
    }
}

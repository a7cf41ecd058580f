// Stand-in for imos.Data.Model.Dimensioning.IDimElevLines: a record of table DIMELEVLINES of the host's database (see DimElevLines).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimElevLines : IimosData
    {
        string Cad_Dimstyle { get; set; }

        string Condition { get; set; }

        string Description { get; set; }

        int DimType { get; set; }

        int LineNumber { get; set; }

        string Name { get; set; }
    }
}

// Stand-in for imos.Data.Model.Dimensioning.IDimPrim: a record of table DIMPRIM of the host's database (see DimPrim).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimPrim : IimosData
    {
        string Description { get; set; }

        int Id { get; set; }

        string Name { get; set; }

        float Offset_line { get; set; }

        float Offset_obj { get; set; }

        int Quadrant_origin { get; set; }

        int Type { get; set; }
    }
}

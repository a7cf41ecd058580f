// Stand-in for imos.Data.Model.Dimensioning.IDimChain: a record of table DIMCHAIN of the host's database (see DimChain).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimChain : IimosData
    {
        int Id { get; set; }

        int Position { get; set; }

        int Prim_Id { get; set; }

        int Nr { get; set; }

        string Description { get; set; }
    }
}

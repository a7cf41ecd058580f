// Stand-in for imos.Data.Model.Organizer.ICostcenter: a record of table COSTCENTER of the host's database (see Costcenter).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICostcenter : IimosData
    {
        string Comment { get; set; }

        float Cost { get; set; }

        string Cost_Unit { get; set; }

        string Name { get; set; }

        int Sequence { get; set; }
    }
}

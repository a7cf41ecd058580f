// Stand-in for imos.Data.Model.Organizer.ICmscalcplandef: a record of table CMSCALCPLANDEF of the host's database (see Cmscalcplandef).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmscalcplandef : IimosData
    {
        string Name { get; set; }

        int Sequence { get; set; }

        int Type { get; set; }

        int WorkPlanID { get; set; }
    }
}

// Stand-in for imos.Data.Model.Organizer.ICmscalcplandef: a record of table CMSCALCPLANDEF of the host's database (see Cmscalcplandef).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmscalcplandef : IimosData
    {
        int WorkPlanID { get; set; }
    }
}

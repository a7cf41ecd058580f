// Stand-in for imos.Data.Model.Organizer.ICondition: a record of table CONDITION of the host's database (see Condition).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICondition : IimosData
    {
        string Name { get; set; }

        string Value { get; set; }
    }
}

// Stand-in for imos.Data.Model.Conditions.IConditions: a record of table CONDITIONS of the host's database (see Conditions).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditions : IimosData
    {
    }
}

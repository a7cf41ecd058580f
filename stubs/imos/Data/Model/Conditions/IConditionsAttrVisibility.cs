// Stand-in for imos.Data.Model.Conditions.IConditionsAttrVisibility: a record of table CONDITIONSATTRVISIBILITY of the host's database (see ConditionsAttrVisibility).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditionsAttrVisibility : IimosData
    {
        string Attribute { get; set; }

        string DefaultDatatype { get; set; }

        string DefaultValue { get; set; }
    }
}

// Stand-in for imos.Data.Model.Conditions.IConditionsAttrName: a record of table CONDITIONSATTRNAME of the host's database (see ConditionsAttrName).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Conditions
{
    public interface IConditionsAttrName : IimosData
    {
        int Datatype { get; set; }

        int MsgNum { get; set; }
    }
}

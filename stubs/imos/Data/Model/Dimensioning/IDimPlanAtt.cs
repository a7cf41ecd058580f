// Stand-in for imos.Data.Model.Dimensioning.IDimPlanAtt: a record of table DIMPLANATT of the host's database (see DimPlanAtt).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimPlanAtt : IimosData
    {
        int AttributeNumber { get; set; }

        string AttributeValue { get; set; }
    }
}

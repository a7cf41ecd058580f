// Stand-in for imos.Data.Model.Dimensioning.IDimElevAtt: a record of table DIMELEVATT of the host's database (see DimElevAtt).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimElevAtt : IimosData
    {
        int AttributeNumber { get; set; }

        string AttributeValue { get; set; }
    }
}

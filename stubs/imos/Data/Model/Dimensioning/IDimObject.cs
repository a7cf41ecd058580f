// Stand-in for imos.Data.Model.Dimensioning.IDimObject: a record of table DIMOBJECT of the host's database (see DimObject).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Dimensioning
{
    public interface IDimObject : IimosData
    {
        int Chain_Id { get; set; }

        int DimPoints { get; set; }

        string FilterCondition { get; set; }

        int Id { get; set; }

        int Nr { get; set; }
    }
}

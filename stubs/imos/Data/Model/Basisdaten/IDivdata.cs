// Stand-in for imos.Data.Model.Basisdaten.IDivdata: a record of table DIVDATA of the host's database (see Divdata).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDivdata : IimosData
    {
        string Connector { get; set; }

        string CutCont { get; set; }

        string CutPrfl { get; set; }

        string CutPrfr { get; set; }

        string Description { get; set; }

        string Dowel { get; set; }

        string LtDowel { get; set; }

        string Ltcon { get; set; }

        string Picture { get; set; }
    }
}

// Stand-in for imos.Data.Model.Schubkasten.IDRAnglconi: a record of table DRANGLCONI of the host's database (see DRAnglconi).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDRAnglconi : IimosData
    {
        string ConSitu { get; set; }

        int ConType { get; set; }

        string ElemId { get; set; }

        string Name { get; set; }
    }
}

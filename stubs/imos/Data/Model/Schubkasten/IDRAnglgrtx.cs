// Stand-in for imos.Data.Model.Schubkasten.IDRAnglgrtx: a record of table DRANGLGRTX of the host's database (see DRAnglgrtx).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDRAnglgrtx : IimosData
    {
    }
}

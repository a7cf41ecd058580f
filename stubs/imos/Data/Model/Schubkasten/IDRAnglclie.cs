// Stand-in for imos.Data.Model.Schubkasten.IDRAnglclie: a record of table DRANGLCLIE of the host's database (see DRAnglclie).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDRAnglclie : IimosData
    {
    }
}

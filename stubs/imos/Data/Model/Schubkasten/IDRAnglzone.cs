// Stand-in for imos.Data.Model.Schubkasten.IDRAnglzone: a record of table DRANGLZONE of the host's database (see DRAnglzone).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDRAnglzone : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Schubkasten.IDRAnglprim: a record of table DRANGLPRIM of the host's database (see DRAnglprim).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDRAnglprim : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Schubkasten.IDR_Inhause: a record of table DR_INHAUSE of the host's database (see DR_Inhause).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDR_Inhause : IimosData
    {
    }
}

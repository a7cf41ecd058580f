// Stand-in for imos.Data.Model.Schubkasten.IKorp_Vor: a record of table KORP_VOR of the host's database (see Korp_Vor).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IKorp_Vor : IimosData
    {
    }
}

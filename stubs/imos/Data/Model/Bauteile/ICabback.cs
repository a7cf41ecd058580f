// Stand-in for imos.Data.Model.Bauteile.ICabback: a record of table CABBACK of the host's database (see Cabback).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface ICabback : IimosData
    {
    }
}

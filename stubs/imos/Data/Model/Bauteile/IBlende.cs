// Stand-in for imos.Data.Model.Bauteile.IBlende: a record of table BLENDE of the host's database (see Blende).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IBlende : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Connections.IConnKeyframes: a record of table CONNKEYFRAMES of the host's database (see ConnKeyframes).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnKeyframes : IimosData
    {
        string Name { get; set; }
    }
}

// Stand-in for imos.Data.Model.Connections.IConnAnimation: a record of table CONNANIMATION of the host's database (see ConnAnimation).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnAnimation : IimosData
    {
        string Name { get; set; }
    }
}

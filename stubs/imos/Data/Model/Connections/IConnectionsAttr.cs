// Stand-in for imos.Data.Model.Connections.IConnectionsAttr: a record of table CONNECTIONSATTR of the host's database (see ConnectionsAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnectionsAttr : IimosData
    {
    }
}

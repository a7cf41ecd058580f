// Stand-in for imos.Data.Model.Connections.IConnections: a record of table CONNECTIONS of the host's database (see Connections).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnections : IimosData
    {
    }
}

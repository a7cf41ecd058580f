// Stand-in for imos.Data.Model.Connections.IConnectionType: a record of table CONNECTIONTYPE of the host's database (see ConnectionType).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnectionType : IimosData
    {
    }
}

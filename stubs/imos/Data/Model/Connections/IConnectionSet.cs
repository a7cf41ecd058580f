// Stand-in for imos.Data.Model.Connections.IConnectionSet: a record of table CONNECTIONSET of the host's database (see ConnectionSet).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnectionSet : IimosData
    {
    }
}

// Stand-in for imos.Data.Model.Connections.IConnGroups: a record of table CONNGROUPS of the host's database (see ConnGroups).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnGroups : IimosData
    {
        string Conngroup { get; set; }

        int Partno { get; set; }
    }
}

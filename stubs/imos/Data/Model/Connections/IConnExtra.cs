// Stand-in for imos.Data.Model.Connections.IConnExtra: a record of table CONNEXTRA of the host's database (see ConnExtra).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnExtra : IimosData
    {
        string Attribute { get; set; }

        string Connvalue { get; set; }
    }
}

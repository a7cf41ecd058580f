// Stand-in for imos.Data.Model.Connections.IConnSelTree: a record of table CONNSELTREE of the host's database (see ConnSelTree).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnSelTree : IimosData
    {
        string ChildID { get; set; }

        int ParentNum { get; set; }
    }
}

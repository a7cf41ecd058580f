// Stand-in for imos.Data.Model.Connections.IConnectionSetFolder: a record of table CONNECTIONSETFOLDER of the host's database (see ConnectionSetFolder).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnectionSetFolder : IimosData
    {
    }
}

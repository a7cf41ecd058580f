// Stand-in for imos.Data.Model.Basisdaten.ICPConnlist: a record of table CPCONNLIST of the host's database (see CPConnlist).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface ICPConnlist : IimosData
    {
        string ConnectId { get; set; }

        bool EnableConn { get; set; }

        string Name { get; set; }
    }
}

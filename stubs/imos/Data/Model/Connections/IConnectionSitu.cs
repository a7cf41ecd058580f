// Stand-in for imos.Data.Model.Connections.IConnectionSitu: a record of table CONNECTIONSITU of the host's database (see ConnectionSitu).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnectionSitu : IimosData
    {
        string Exclude { get; set; }

        string Photo { get; set; }

        bool PreferBiggestOverlay { get; set; }

        bool PreferParallel { get; set; }

        float Snapradi { get; set; }

        string Text_Short { get; set; }
    }
}

// Stand-in for imos.Data.Model.Bauteile.IKmsConnections: a record of table KMSCONNECTIONS of the host's database (see KmsConnections).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IKmsConnections : IimosData
    {
        int ConnNum { get; set; }

        string ConnectID { get; set; }

        bool ConnectTur { get; set; }

        int IndexID { get; set; }

        string KMSName { get; set; }

        bool Perpendicular { get; set; }
    }
}

// Stand-in for imos.Data.Model.Bauteile.IKmsProf: a record of table KMSPROF of the host's database (see KmsProf).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IKmsProf : IimosData
    {
        int Catalog_Id { get; set; }

        string ConnectID { get; set; }

        bool ConnectTur { get; set; }

        int ContID { get; set; }

        string Contour { get; set; }

        string InOrder { get; set; }

        int IndexID { get; set; }

        string Infoname { get; set; }

        string KMSName { get; set; }

        string KMSPrfColor { get; set; }

        string MVKPrinzip { get; set; }

        int MVKUebergang { get; set; }

        int MVKWorkgroupInh { get; set; }

        string Producer { get; set; }

        string Profile { get; set; }

        string Source { get; set; }

        bool Sys { get; set; }

        int TrimNext { get; set; }

        int TrimSurf { get; set; }

        int Workplan_Id { get; set; }

        int Worksequ { get; set; }

        void CopyFrom(IKmsDataModel kmsData, int index);

        void CopyFrom(IKmsProf other);

        bool CopyTo(IKmsDataModel kmsData, int index);
    }
}

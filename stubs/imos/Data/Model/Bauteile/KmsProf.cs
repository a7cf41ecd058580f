// Stand-in for imos.Data.Model.Bauteile.KmsProf: a record of table KMSPROF of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsProf : ImosDataBase, IKmsProf
    {
        public KmsProf(ISQLConnect sqlConnect) : base(sqlConnect, "KMSPROF", "NAME") { }

        public int Catalog_Id { get => Get<int>("CATALOG_ID"); set => Set("CATALOG_ID", value); }

        public string ConnectID { get => Get<string>("CONNECTID"); set => Set("CONNECTID", value); }

        public bool ConnectTur { get => Get<bool>("CONNECTTUR"); set => Set("CONNECTTUR", value); }

        public int ContID { get => Get<int>("CONTID"); set => Set("CONTID", value); }

        public string Contour { get => Get<string>("CONTOUR"); set => Set("CONTOUR", value); }

        public string InOrder { get => Get<string>("INORDER"); set => Set("INORDER", value); }

        public int IndexID { get => Get<int>("INDEXID"); set => Set("INDEXID", value); }

        public string Infoname { get => Get<string>("INFONAME"); set => Set("INFONAME", value); }

        public string KMSName { get => Get<string>("KMSNAME"); set => Set("KMSNAME", value); }

        public string KMSPrfColor { get => Get<string>("KMSPRFCOLOR"); set => Set("KMSPRFCOLOR", value); }

        public string MVKPrinzip { get => Get<string>("MVKPRINZIP"); set => Set("MVKPRINZIP", value); }

        public int MVKUebergang { get => Get<int>("MVKUEBERGANG"); set => Set("MVKUEBERGANG", value); }

        public int MVKWorkgroupInh { get => Get<int>("MVKWORKGROUPINH"); set => Set("MVKWORKGROUPINH", value); }

        public string Producer { get => Get<string>("PRODUCER"); set => Set("PRODUCER", value); }

        public string Profile { get => Get<string>("PROFILE"); set => Set("PROFILE", value); }

        public string Source { get => Get<string>("SOURCE"); set => Set("SOURCE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int TrimNext { get => Get<int>("TRIMNEXT"); set => Set("TRIMNEXT", value); }

        public int TrimSurf { get => Get<int>("TRIMSURF"); set => Set("TRIMSURF", value); }

        public int Workplan_Id { get => Get<int>("WORKPLAN_ID"); set => Set("WORKPLAN_ID", value); }

        public int Worksequ { get => Get<int>("WORKSEQU"); set => Set("WORKSEQU", value); }

        /// <summary>Takes the columns of the profile of edge <paramref name="index"/> of the part.</summary>

        public void CopyFrom(IKmsDataModel kmsData, int index)
                {
                    KMSName = kmsData.Name;
                    IndexID = index;
                }

        public void CopyFrom(IKmsProf other)
                {
                    foreach (string column in ((KmsProf)other).Columns)
                        if (!string.Equals(column, "INDEXID", StringComparison.OrdinalIgnoreCase))
                            Set(column, ((KmsProf)other).GetValue(column));
                }

        /// <summary>True when this profile belongs to edge <paramref name="index"/> of that part.</summary>

        public bool CopyTo(IKmsDataModel kmsData, int index) => string.Equals(KMSName, kmsData.Name, StringComparison.OrdinalIgnoreCase) && IndexID == index;
    }
}

// Stand-in for imos.Data.Model.Organizer.CMSRawMat: a record of table CMSRAWMAT of the host's database (key ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CMSRawMat : ImosDataBase, ICMSRawMat
    {
        public CMSRawMat(ISQLConnect sqlConnect) : base(sqlConnect, "CMSRAWMAT", "ID") { }

        public float B { get => Get<float>("B"); set => Set("B", value); }

        public int Cnt { get => Get<int>("CNT"); set => Set("CNT", value); }

        public int? Grain { get => Get<int?>("GRAIN"); set => Set("GRAIN", value); }

        public float H { get => Get<float>("H"); set => Set("H", value); }

        public System.Guid Id { get => Get<System.Guid>("ID"); set => Set("ID", value); }

        public string ImosMatId { get => Get<string>("IMOSMATID"); set => Set("IMOSMATID", value); }

        public float L { get => Get<float>("L"); set => Set("L", value); }

        public string MatId { get => Get<string>("MATID"); set => Set("MATID", value); }

        public int Mode { get => Get<int>("MODE"); set => Set("MODE", value); }

        public int Prio { get => Get<int>("PRIO"); set => Set("PRIO", value); }

        public string Producer { get => Get<string>("PRODUCER"); set => Set("PRODUCER", value); }
    }
}

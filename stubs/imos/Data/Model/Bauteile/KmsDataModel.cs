// Stand-in for imos.Data.Model.Bauteile.KmsDataModel: a part definition (table KMS, key NAME) with the data its page edits.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class KmsDataModel : Kms, IKmsDataModel
    {
        public KmsDataModel(ISQLConnect sqlConnect) : base(sqlConnect) { }

        public string Bendcont { get => Get<string>("BENDCONT"); set => Set("BENDCONT", value); }

        public int Benddir { get => Get<int>("BENDDIR"); set => Set("BENDDIR", value); }

        public string ColorBottom { get => Get<string>("COLORBOTTOM"); set => Set("COLORBOTTOM", value); }

        public string ColorTop { get => Get<string>("COLORTOP"); set => Set("COLORTOP", value); }

        public string ConnectID { get => Get<string>("CONNECTID"); set => Set("CONNECTID", value); }

        public int Formfinish { get => Get<int>("FORMFINISH"); set => Set("FORMFINISH", value); }

        public string Grainor { get => Get<string>("GRAINOR"); set => Set("GRAINOR", value); }

        public bool HasMatGrain { get => Get<bool>("HASMATGRAIN"); set => Set("HASMATGRAIN", value); }

        public bool HasSurfBottomGrain { get => Get<bool>("HASSURFBOTTOMGRAIN"); set => Set("HASSURFBOTTOMGRAIN", value); }

        public bool HasSurfTopGrain { get => Get<bool>("HASSURFTOPGRAIN"); set => Set("HASSURFTOPGRAIN", value); }

        public string Infoname { get => Get<string>("INFONAME"); set => Set("INFONAME", value); }

        public string Material { get => Get<string>("MATERIAL"); set => Set("MATERIAL", value); }

        public int Mppstat { get => Get<int>("MPPSTAT"); set => Set("MPPSTAT", value); }

        public int Partcatego { get => Get<int>("PARTCATEGO"); set => Set("PARTCATEGO", value); }

        public string Surf0 { get => Get<string>("SURF0"); set => Set("SURF0", value); }

        public string Surf0_Grnor { get => Get<string>("SURF0_GRNOR"); set => Set("SURF0_GRNOR", value); }

        public string Surf1 { get => Get<string>("SURF1"); set => Set("SURF1", value); }

        public string Surf1_Grnor { get => Get<string>("SURF1_GRNOR"); set => Set("SURF1_GRNOR", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Takes the grain of the part's material (MATERIAL) from the MAT table into MATGRAIN.</summary>

        public void RefreshMatGrain() => Set("MATGRAIN", GrainOf("MAT", Get<string>("MATERIAL")));

        /// <summary>Takes the grain of the top surface (SURFTOP) from the SURF table into SURFTOPGRAIN.</summary>

        public void RefreshSurfTopGrain() => Set("SURFTOPGRAIN", GrainOf("SURF", Get<string>("SURFTOP")));

        /// <summary>Takes the grain of the bottom surface (SURFBOTTOM) from the SURF table into SURFBOTTOMGRAIN.</summary>

        public void RefreshSurfBottomGrain() => Set("SURFBOTTOMGRAIN", GrainOf("SURF", Get<string>("SURFBOTTOM")));

        private static int GrainOf(string table, string name)
                {
                    var row = ImosTableStore.Table(table).Select(Where("NAME", name)).FirstOrDefault();
                    return row != null && row.TryGetValue("GRAIN", out object v) && v != null ? Convert.ToInt32(v) : 0;
                }

        private readonly Func<string, string> _variableValue;

        /// <param name="variableValue">gives the value of a variable of the host by its name</param>
                public KmsDataModel(ISQLConnect sqlConnect, Func<string, string> variableValue) : this(sqlConnect)
                {
                    _variableValue = variableValue;
                }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Surface: a surface (table SURFACE).
namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// SURFACE record keyed by NAME, with MatSurfProfil's common columns plus the surface columns;
    /// the static Delete leaves sqlConnect unused and deletes through ImosTableStore.
    /// </summary>
    public class Surface : MatSurfProfil, ISurface
    {
        public Surface(ISQLConnect sqlConnect) : base(sqlConnect, "SURFACE", "NAME") { }

        public float CFactor { get => Get<float>("CFACTOR"); set => Set("CFACTOR", value); }

        public int CPlusF { get => Get<int>("CPLUSF"); set => Set("CPLUSF", value); }

        public float CPlusV { get => Get<float>("CPLUSV"); set => Set("CPLUSV", value); }

        public float CPlusV_Y { get => Get<float>("CPLUSV_Y"); set => Set("CPLUSV_Y", value); }

        public string Class_Cut { get => Get<string>("CLASS_CUT"); set => Set("CLASS_CUT", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public float Cost { get => Get<float>("COST"); set => Set("COST", value); }

        public int CreateVPart { get => Get<int>("CREATEVPART"); set => Set("CREATEVPART", value); }

        public bool EnableWorkflow { get => Get<bool>("ENABLEWORKFLOW"); set => Set("ENABLEWORKFLOW", value); }

        public int Grain { get => Get<int>("GRAIN"); set => Set("GRAIN", value); }

        public string SCFactor { get => Get<string>("SCFACTOR"); set => Set("SCFACTOR", value); }

        public string SCost { get => Get<string>("SCOST"); set => Set("SCOST", value); }

        public string SThk { get => Get<string>("STHK"); set => Set("STHK", value); }

        public string SThk_Ord { get => Get<string>("STHK_ORD"); set => Set("STHK_ORD", value); }

        public string SurfCat { get => Get<string>("SURFCAT"); set => Set("SURFCAT", value); }

        public int Surf_Type { get => Get<int>("SURF_TYPE"); set => Set("SURF_TYPE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public float Thk_Ord { get => Get<float>("THK_ORD"); set => Set("THK_ORD", value); }

        public string VPart_Mat { get => Get<string>("VPART_MAT"); set => Set("VPART_MAT", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("SURFACE").Delete(Where("NAME", name));
        }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Material: a material (table MATERIAL).
namespace imos.Data.Model.Basisdaten
{
    public class Material : MatSurfProfil, IMaterial
    {
        public Material(ISQLConnect sqlConnect) : base(sqlConnect, "MATERIAL", "NAME") { }

        public int CPlusF { get => Get<int>("CPLUSF"); set => Set("CPLUSF", value); }

        public float CPlusV { get => Get<float>("CPLUSV"); set => Set("CPLUSV", value); }

        public float CPlusV_Y { get => Get<float>("CPLUSV_Y"); set => Set("CPLUSV_Y", value); }

        public string Class_Cut { get => Get<string>("CLASS_CUT"); set => Set("CLASS_CUT", value); }

        public int Grain { get => Get<int>("GRAIN"); set => Set("GRAIN", value); }

        public int Surf_Loc { get => Get<int>("SURF_LOC"); set => Set("SURF_LOC", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string MatCat { get => Get<string>("MATCAT"); set => Set("MATCAT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Deletes the material of that name (a temporary one the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("MATERIAL").Delete(Where("NAME", name));
        }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Nut_erb: a groove inheritance principle (table NUT_ERB).
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class Nut_erb : ImosDataBase, INut_erb
    {
        public Nut_erb(ISQLConnect sqlConnect) : base(sqlConnect, "NUT_ERB", "NAME") { }

        public int Bearbeit { get => Get<int>("BEARBEIT"); set => Set("BEARBEIT", value); }

        public int Bearbeitbo { get => Get<int>("BEARBEITBO"); set => Set("BEARBEITBO", value); }

        public int Compflags { get => Get<int>("COMPFLAGS"); set => Set("COMPFLAGS", value); }

        public int Endform { get => Get<int>("ENDFORM"); set => Set("ENDFORM", value); }

        public int Endformbo { get => Get<int>("ENDFORMBO"); set => Set("ENDFORMBO", value); }

        public bool Fuge_O { get => Get<bool>("FUGE_O"); set => Set("FUGE_O", value); }

        public bool Fuge_U { get => Get<bool>("FUGE_U"); set => Set("FUGE_U", value); }

        public float Fuge_X { get => Get<float>("FUGE_X"); set => Set("FUGE_X", value); }

        public float Fuge_Y { get => Get<float>("FUGE_Y"); set => Set("FUGE_Y", value); }

        public string Info1 { get => Get<string>("INFO1"); set => Set("INFO1", value); }

        public string Info2 { get => Get<string>("INFO2"); set => Set("INFO2", value); }

        public float Languebh { get => Get<float>("LANGUEBH"); set => Set("LANGUEBH", value); }

        public float Languebv { get => Get<float>("LANGUEBV"); set => Set("LANGUEBV", value); }

        public string Lin_Teil { get => Get<string>("LIN_TEIL"); set => Set("LIN_TEIL", value); }

        public int Mach_Class { get => Get<int>("MACH_CLASS"); set => Set("MACH_CLASS", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Prfnamebo { get => Get<string>("PRFNAMEBO"); set => Set("PRFNAMEBO", value); }

        public string Prfnamese { get => Get<string>("PRFNAMESE"); set => Set("PRFNAMESE", value); }

        public string Sfuge_X { get => Get<string>("SFUGE_X"); set => Set("SFUGE_X", value); }

        public string Sfuge_Y { get => Get<string>("SFUGE_Y"); set => Set("SFUGE_Y", value); }

        public string Sgap_X_Left { get => Get<string>("SGAP_X_LEFT"); set => Set("SGAP_X_LEFT", value); }

        public string Sgap_X_Right { get => Get<string>("SGAP_X_RIGHT"); set => Set("SGAP_X_RIGHT", value); }

        public string Slanguebh { get => Get<string>("SLANGUEBH"); set => Set("SLANGUEBH", value); }

        public string Slanguebv { get => Get<string>("SLANGUEBV"); set => Set("SLANGUEBV", value); }

        public string Smachclass { get => Get<string>("SMACHCLASS"); set => Set("SMACHCLASS", value); }

        public string Swgtype { get => Get<string>("SWGTYPE"); set => Set("SWGTYPE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Wgtype { get => Get<int>("WGTYPE"); set => Set("WGTYPE", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("NUT_ERB").Delete(Where("NAME", name));
        }
    }
}

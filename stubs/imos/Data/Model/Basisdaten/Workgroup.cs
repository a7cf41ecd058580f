// Stand-in for imos.Data.Model.Basisdaten.Workgroup: a machining of a machining group (table WORKGROUP: NAME, MACHINING_SEQ).
namespace imos.Data.Model.Basisdaten
{
    public class Workgroup : ImosDataBase, IWorkgroup
    {
        public Workgroup(ISQLConnect sqlConnect) : base(sqlConnect, "WORKGROUP", "NAME", "MACHINING_SEQ") { }

        public string Contour { get => Get<string>("CONTOUR"); set => Set("CONTOUR", value); }

        public float Corner_Rad { get => Get<float>("CORNER_RAD"); set => Set("CORNER_RAD", value); }

        public float De { get => Get<float>("DE"); set => Set("DE", value); }

        public float Dia { get => Get<float>("DIA"); set => Set("DIA", value); }

        public int Endf { get => Get<int>("ENDF"); set => Set("ENDF", value); }

        public string Info1 { get => Get<string>("INFO1"); set => Set("INFO1", value); }

        public string Info2 { get => Get<string>("INFO2"); set => Set("INFO2", value); }

        public float Ip_x { get => Get<float>("IP_X"); set => Set("IP_X", value); }

        public float Ip_y { get => Get<float>("IP_Y"); set => Set("IP_Y", value); }

        public float Ip_z { get => Get<float>("IP_Z"); set => Set("IP_Z", value); }

        public int Machineclass { get => Get<int>("MACHINECLASS"); set => Set("MACHINECLASS", value); }

        public int Machining { get => Get<int>("MACHINING"); set => Set("MACHINING", value); }

        public int Machining_Seq { get => Get<int>("MACHINING_SEQ"); set => Set("MACHINING_SEQ", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public float Or_x { get => Get<float>("OR_X"); set => Set("OR_X", value); }

        public float Or_y { get => Get<float>("OR_Y"); set => Set("OR_Y", value); }

        public float Or_z { get => Get<float>("OR_Z"); set => Set("OR_Z", value); }

        public string Prf { get => Get<string>("PRF"); set => Set("PRF", value); }

        public int Saw_Mill { get => Get<int>("SAW_MILL"); set => Set("SAW_MILL", value); }

        public float Sp_x { get => Get<float>("SP_X"); set => Set("SP_X", value); }

        public float Sp_y { get => Get<float>("SP_Y"); set => Set("SP_Y", value); }

        public float Sp_z { get => Get<float>("SP_Z"); set => Set("SP_Z", value); }

        public int Wgtype { get => Get<int>("WGTYPE"); set => Set("WGTYPE", value); }

        public float Width { get => Get<float>("WIDTH"); set => Set("WIDTH", value); }

        public float X_Dim { get => Get<float>("X_DIM"); set => Set("X_DIM", value); }

        public float Y_Dim { get => Get<float>("Y_DIM"); set => Set("Y_DIM", value); }
    }
}

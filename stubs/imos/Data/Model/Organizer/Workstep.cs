// Stand-in for imos.Data.Model.Organizer.Workstep: a work step (table WORKSTEP, key ID).
namespace imos.Data.Model.Organizer
{
    public class Workstep : ImosDataBase, IWorkstep
    {
        public Workstep(ISQLConnect sqlConnect) : base(sqlConnect, "WORKSTEP", "ID") { }

        public float CFactor { get => Get<float>("CFACTOR"); set => Set("CFACTOR", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int Cost_Center_ID { get => Get<int>("COST_CENTER_ID"); set => Set("COST_CENTER_ID", value); }

        public float DE_Max { get => Get<float>("DE_MAX"); set => Set("DE_MAX", value); }

        public float DE_Min { get => Get<float>("DE_MIN"); set => Set("DE_MIN", value); }

        public float Dia_Max { get => Get<float>("DIA_MAX"); set => Set("DIA_MAX", value); }

        public float Dia_Min { get => Get<float>("DIA_MIN"); set => Set("DIA_MIN", value); }

        public int ID { get => Get<int>("ID"); set => Set("ID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string OrType { get => Get<string>("ORTYPE"); set => Set("ORTYPE", value); }

        public int Sequence { get => Get<int>("SEQUENCE"); set => Set("SEQUENCE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Time_Process { get => Get<string>("TIME_PROCESS"); set => Set("TIME_PROCESS", value); }

        public string Time_Process_Formula { get => Get<string>("TIME_PROCESS_FORMULA"); set => Set("TIME_PROCESS_FORMULA", value); }

        public string Time_Setup { get => Get<string>("TIME_SETUP"); set => Set("TIME_SETUP", value); }

        public string Time_Setup_Formula { get => Get<string>("TIME_SETUP_FORMULA"); set => Set("TIME_SETUP_FORMULA", value); }

        public string Time_Share { get => Get<string>("TIME_SHARE"); set => Set("TIME_SHARE", value); }

        public string Time_Share_Formula { get => Get<string>("TIME_SHARE_FORMULA"); set => Set("TIME_SHARE_FORMULA", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int WGType { get => Get<int>("WGTYPE"); set => Set("WGTYPE", value); }

        public string FI_COMMENT => "COMMENT";

        public string FI_NAME => "NAME";

        public string FI_TIME_PROCESS => "TIME_PROCESS";

        public string FI_TIME_PROCESS_FORMULA => "TIME_PROCESS_FORMULA";

        public string FI_TIME_SETUP => "TIME_SETUP";

        public string FI_TIME_SETUP_FORMULA => "TIME_SETUP_FORMULA";

        public string FI_TIME_SHARE => "TIME_SHARE";

        public string FI_TIME_SHARE_FORMULA => "TIME_SHARE_FORMULA";
    }
}

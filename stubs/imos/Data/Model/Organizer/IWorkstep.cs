// Stand-in for imos.Data.Model.Organizer.IWorkstep: a work step (table WORKSTEP, key ID); FI_... name its columns.
namespace imos.Data.Model.Organizer
{
    public interface IWorkstep : IimosData
    {
        float CFactor { get; set; }

        string Comment { get; set; }

        int Cost_Center_ID { get; set; }

        float DE_Max { get; set; }

        float DE_Min { get; set; }

        float Dia_Max { get; set; }

        float Dia_Min { get; set; }

        string Name { get; set; }

        string OrType { get; set; }

        int Sequence { get; set; }

        string Time_Process { get; set; }

        string Time_Process_Formula { get; set; }

        string Time_Setup { get; set; }

        string Time_Setup_Formula { get; set; }

        string Time_Share { get; set; }

        string Time_Share_Formula { get; set; }

        int Type { get; set; }

        int WGType { get; set; }

        string FI_COMMENT { get; }

        string FI_NAME { get; }

        string FI_TIME_PROCESS { get; }

        string FI_TIME_PROCESS_FORMULA { get; }

        string FI_TIME_SETUP { get; }

        string FI_TIME_SETUP_FORMULA { get; }

        string FI_TIME_SHARE { get; }

        string FI_TIME_SHARE_FORMULA { get; }
    }
}

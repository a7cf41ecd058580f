// Stand-in for imos.Data.Model.Basisdaten.IWorkgroup: a machining of a machining group (table WORKGROUP: NAME, MACHINING_SEQ).
namespace imos.Data.Model.Basisdaten
{
    public interface IWorkgroup : IimosData
    {
        string Contour { get; set; }

        float Corner_Rad { get; set; }

        float De { get; set; }

        float Dia { get; set; }

        int Endf { get; set; }

        string Info1 { get; set; }

        string Info2 { get; set; }

        float Ip_x { get; set; }

        float Ip_y { get; set; }

        float Ip_z { get; set; }

        int Machineclass { get; set; }

        int Machining { get; set; }

        int Machining_Seq { get; set; }

        string Name { get; set; }

        bool Sys { get; set; }

        float Or_x { get; set; }

        float Or_y { get; set; }

        float Or_z { get; set; }

        string Prf { get; set; }

        int Saw_Mill { get; set; }

        float Sp_x { get; set; }

        float Sp_y { get; set; }

        float Sp_z { get; set; }

        int Wgtype { get; set; }

        float Width { get; set; }

        float X_Dim { get; set; }

        float Y_Dim { get; set; }
    }
}

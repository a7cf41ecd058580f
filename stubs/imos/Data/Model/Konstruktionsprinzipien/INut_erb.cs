// Stand-in for imos.Data.Model.Konstruktionsprinzipien.INut_erb: a groove inheritance principle (table NUT_ERB).
namespace imos.Data.Model.Konstruktionsprinzipien
{
    public interface INut_erb : IimosData
    {
        int Bearbeit { get; set; }

        int Bearbeitbo { get; set; }

        int Endform { get; set; }

        int Endformbo { get; set; }

        bool Fuge_O { get; set; }

        bool Fuge_U { get; set; }

        float Fuge_X { get; set; }

        float Fuge_Y { get; set; }

        string Info1 { get; set; }

        string Info2 { get; set; }

        float Languebh { get; set; }

        float Languebv { get; set; }

        string Lin_Teil { get; set; }

        int Mach_Class { get; set; }

        string Prfnamebo { get; set; }

        string Prfnamese { get; set; }

        string Sfuge_X { get; set; }

        string Sfuge_Y { get; set; }

        string Sgap_X_Left { get; set; }

        string Sgap_X_Right { get; set; }

        string Slanguebh { get; set; }

        string Slanguebv { get; set; }

        string Smachclass { get; set; }

        string Swgtype { get; set; }

        int Wgtype { get; set; }
    }
}

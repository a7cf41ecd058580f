// Stand-in for imos.Data.Model.Langteile.ILng: a long part (worktop, cornice, light rail or plinth; tables LNG_*).
namespace imos.Data.Model.Langteile
{
    public interface ILng : IimosData
    {
        string Artcalc1 { get; set; }

        string Artcalc2 { get; set; }

        string Artcalc3 { get; set; }

        int Bauart { get; set; }

        string CpInfo { get; set; }

        string Description { get; set; }

        float Dia_Ubs_Hy { get; set; }

        float Dia_Ubs_Vy { get; set; }

        float Dia_Ubst_H { get; set; }

        float Dia_Ubst_V { get; set; }

        int Doppel_Stz { get; set; }

        float Einr_Eck { get; set; }

        float Einruck_Hi { get; set; }

        float Einruck_Li { get; set; }

        float Einruck_Re { get; set; }

        float Einruck_Vo { get; set; }

        int Fugen_Stz { get; set; }

        int Gen_Platte { get; set; }

        int Hint_Glatt { get; set; }

        int Kippen { get; set; }

        int Kms_Kont { get; set; }

        string Kms_Lei_Hi { get; set; }

        string Kms_Lei_Li { get; set; }

        string Kms_Lei_Re { get; set; }

        string Kms_Lei_Vo { get; set; }

        string Kms_Platte { get; set; }

        string Kms_Stz { get; set; }

        float Leis_Hoehe { get; set; }

        string Lz_Stz { get; set; }

        float Max_Laenge { get; set; }

        float Min_Laenge { get; set; }

        string Name { get; set; }

        float Offset_Hor { get; set; }

        float Offset_Stz { get; set; }

        string Picture { get; set; }

        string Pk_Prinzip { get; set; }

        int Pk_Verlauf { get; set; }

        string SDia_Ub_Hy { get; set; }

        string SDia_Ub_Vy { get; set; }

        string SDia_Ubs_H { get; set; }

        string SDia_Ubs_V { get; set; }

        string SEinr_Eck { get; set; }

        string SEinr_Hi { get; set; }

        string SEinr_Li { get; set; }

        string SEinr_Re { get; set; }

        string SEinr_Vo { get; set; }

        string SLeis_Hoeh { get; set; }

        string SMax_Laeng { get; set; }

        string SMin_Laeng { get; set; }

        string SOffset_H { get; set; }

        string SOffst_Stz { get; set; }

        int Stz_Frei { get; set; }

        bool Sys { get; set; }

        string Sz_Offset { get; set; }

        int Trenfuge { get; set; }

        int Typ { get; set; }

        int Uberg_Hili { get; set; }

        int Uberg_Hire { get; set; }

        int Uberg_Kont { get; set; }

        int Uberg_Voli { get; set; }

        int Uberg_Vore { get; set; }

        int Vorn_Glatt { get; set; }

        int Winkel_H { get; set; }

        int Winkel_V { get; set; }

        float Z_Offset { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IDoor: a record of table DOOR of the host's database (see Door).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDoor : IimosData
    {
        int Bezug { get; set; }

        string Bt_Info { get; set; }

        string CPInfotext { get; set; }

        int ConnRef { get; set; }

        string CpInfo { get; set; }

        string CpInfoR { get; set; }

        int DJoin { get; set; }

        float DistC { get; set; }

        float DistDn { get; set; }

        float DistJ { get; set; }

        float DistUp { get; set; }

        bool Do_Nut_erb { get; set; }

        int DoorType { get; set; }

        string Fr_abw_akt { get; set; }

        float FrontDist { get; set; }

        float FrontDistR { get; set; }

        string Fuge2_form { get; set; }

        float Fuge_2t { get; set; }

        string Groove { get; set; }

        bool Ins_p_zsiz { get; set; }

        int Is_Filler { get; set; }

        string LRSameSize { get; set; }

        string Name { get; set; }

        int Nod { get; set; }

        string Nut_erb { get; set; }

        string RechtwJa { get; set; }

        int RechtwLi { get; set; }

        string SFrontDis { get; set; }

        string SFrontDisR { get; set; }

        float SL_AbOben { get; set; }

        float SL_AbUnten { get; set; }

        float SL_Auflage { get; set; }

        bool SL_AussenE { get; set; }

        float SL_Breite { get; set; }

        string SL_Kms { get; set; }

        bool SL_Links { get; set; }

        string SL_SAbOben { get; set; }

        string SL_SAbUnt { get; set; }

        string SL_SAuflag { get; set; }

        string SL_SBreite { get; set; }

        string SL_Tiefenv { get; set; }

        string SdistC { get; set; }

        string SdistDn { get; set; }

        string SdistJ { get; set; }

        string SdistUp { get; set; }

        string Sep_InfoLR { get; set; }
        int TuerKlappe { get; set; }
    }
}

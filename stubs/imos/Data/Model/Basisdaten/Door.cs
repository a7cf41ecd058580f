// Stand-in for imos.Data.Model.Basisdaten.Door: a record of table DOOR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Door : ImosDataBase, IDoor
    {
        public Door(ISQLConnect sqlConnect) : base(sqlConnect, "DOOR", "NAME") { }

        public int Bezug { get => Get<int>("BEZUG"); set => Set("BEZUG", value); }

        public string Bt_Info { get => Get<string>("BT_INFO"); set => Set("BT_INFO", value); }

        public string CPInfotext { get => Get<string>("CPINFOTEXT"); set => Set("CPINFOTEXT", value); }

        public int ConnRef { get => Get<int>("CONNREF"); set => Set("CONNREF", value); }

        public string CpInfo { get => Get<string>("CPINFO"); set => Set("CPINFO", value); }

        public string CpInfoR { get => Get<string>("CPINFOR"); set => Set("CPINFOR", value); }

        public int DJoin { get => Get<int>("DJOIN"); set => Set("DJOIN", value); }

        public float DistC { get => Get<float>("DISTC"); set => Set("DISTC", value); }

        public float DistDn { get => Get<float>("DISTDN"); set => Set("DISTDN", value); }

        public float DistJ { get => Get<float>("DISTJ"); set => Set("DISTJ", value); }

        public float DistUp { get => Get<float>("DISTUP"); set => Set("DISTUP", value); }

        public bool Do_Nut_erb { get => Get<bool>("DO_NUT_ERB"); set => Set("DO_NUT_ERB", value); }

        public int DoorType { get => Get<int>("DOORTYPE"); set => Set("DOORTYPE", value); }

        public string Fr_abw_akt { get => Get<string>("FR_ABW_AKT"); set => Set("FR_ABW_AKT", value); }

        public float FrontDist { get => Get<float>("FRONTDIST"); set => Set("FRONTDIST", value); }

        public float FrontDistR { get => Get<float>("FRONTDISTR"); set => Set("FRONTDISTR", value); }

        public string Fuge2_form { get => Get<string>("FUGE2_FORM"); set => Set("FUGE2_FORM", value); }

        public float Fuge_2t { get => Get<float>("FUGE_2T"); set => Set("FUGE_2T", value); }

        public string Groove { get => Get<string>("GROOVE"); set => Set("GROOVE", value); }

        public bool Ins_p_zsiz { get => Get<bool>("INS_P_ZSIZ"); set => Set("INS_P_ZSIZ", value); }

        public int Is_Filler { get => Get<int>("IS_FILLER"); set => Set("IS_FILLER", value); }

        public string LRSameSize { get => Get<string>("LRSAMESIZE"); set => Set("LRSAMESIZE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Nod { get => Get<int>("NOD"); set => Set("NOD", value); }

        public string Nut_erb { get => Get<string>("NUT_ERB"); set => Set("NUT_ERB", value); }

        public string RechtwJa { get => Get<string>("RECHTWJA"); set => Set("RECHTWJA", value); }

        public int RechtwLi { get => Get<int>("RECHTWLI"); set => Set("RECHTWLI", value); }

        public string SFrontDis { get => Get<string>("SFRONTDIS"); set => Set("SFRONTDIS", value); }

        public string SFrontDisR { get => Get<string>("SFRONTDISR"); set => Set("SFRONTDISR", value); }

        public float SL_AbOben { get => Get<float>("SL_ABOBEN"); set => Set("SL_ABOBEN", value); }

        public float SL_AbUnten { get => Get<float>("SL_ABUNTEN"); set => Set("SL_ABUNTEN", value); }

        public float SL_Auflage { get => Get<float>("SL_AUFLAGE"); set => Set("SL_AUFLAGE", value); }

        public bool SL_AussenE { get => Get<bool>("SL_AUSSENE"); set => Set("SL_AUSSENE", value); }

        public float SL_Breite { get => Get<float>("SL_BREITE"); set => Set("SL_BREITE", value); }

        public string SL_Kms { get => Get<string>("SL_KMS"); set => Set("SL_KMS", value); }

        public bool SL_Links { get => Get<bool>("SL_LINKS"); set => Set("SL_LINKS", value); }

        public string SL_SAbOben { get => Get<string>("SL_SABOBEN"); set => Set("SL_SABOBEN", value); }

        public string SL_SAbUnt { get => Get<string>("SL_SABUNT"); set => Set("SL_SABUNT", value); }

        public string SL_SAuflag { get => Get<string>("SL_SAUFLAG"); set => Set("SL_SAUFLAG", value); }

        public string SL_SBreite { get => Get<string>("SL_SBREITE"); set => Set("SL_SBREITE", value); }

        public string SL_Tiefenv { get => Get<string>("SL_TIEFENV"); set => Set("SL_TIEFENV", value); }

        public string SdistC { get => Get<string>("SDISTC"); set => Set("SDISTC", value); }

        public string SdistDn { get => Get<string>("SDISTDN"); set => Set("SDISTDN", value); }

        public string SdistJ { get => Get<string>("SDISTJ"); set => Set("SDISTJ", value); }

        public string SdistUp { get => Get<string>("SDISTUP"); set => Set("SDISTUP", value); }

        public string Sep_InfoLR { get => Get<string>("SEP_INFOLR"); set => Set("SEP_INFOLR", value); }

        public int TuerKlappe { get => Get<int>("TUERKLAPPE"); set => Set("TUERKLAPPE", value); }
        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Tuer_L { get => Get<string>("TUER_L"); set => Set("TUER_L", value); }

        public string Tuer_R { get => Get<string>("TUER_R"); set => Set("TUER_R", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new Door(sqlConnect).Delete(Where("NAME", name));

        /// <summary>Reads the door that has the single door of that name on its left or right; 1, or -1 when none.</summary>

        public int ReadFromDoorSing(string doorSingName) => Read(Where("TUER_L", doorSingName), new WhereTemplate { ID = "TUER_R", Value = doorSingName, type = WhereType.OR });
    }
}

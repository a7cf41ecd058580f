// Stand-in for imos.Data.Model.Langteile.Lng: the base of the long parts: a row of one of the tables LNG_*.
namespace imos.Data.Model.Langteile
{
    public abstract class Lng : ImosDataBase, ILng
    {
        protected Lng(ISQLConnect sqlConnect, string tableName) : base(sqlConnect, tableName, "NAME") { }

        public string Artcalc1 { get => Get<string>("ARTCALC1"); set => Set("ARTCALC1", value); }

        public string Artcalc2 { get => Get<string>("ARTCALC2"); set => Set("ARTCALC2", value); }

        public string Artcalc3 { get => Get<string>("ARTCALC3"); set => Set("ARTCALC3", value); }

        public int Bauart { get => Get<int>("BAUART"); set => Set("BAUART", value); }

        public string CpInfo { get => Get<string>("CPINFO"); set => Set("CPINFO", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public float Dia_Ubs_Hy { get => Get<float>("DIA_UBS_HY"); set => Set("DIA_UBS_HY", value); }

        public float Dia_Ubs_Vy { get => Get<float>("DIA_UBS_VY"); set => Set("DIA_UBS_VY", value); }

        public float Dia_Ubst_H { get => Get<float>("DIA_UBST_H"); set => Set("DIA_UBST_H", value); }

        public float Dia_Ubst_V { get => Get<float>("DIA_UBST_V"); set => Set("DIA_UBST_V", value); }

        public int Doppel_Stz { get => Get<int>("DOPPEL_STZ"); set => Set("DOPPEL_STZ", value); }

        public float Einr_Eck { get => Get<float>("EINR_ECK"); set => Set("EINR_ECK", value); }

        public float Einruck_Hi { get => Get<float>("EINRUCK_HI"); set => Set("EINRUCK_HI", value); }

        public float Einruck_Li { get => Get<float>("EINRUCK_LI"); set => Set("EINRUCK_LI", value); }

        public float Einruck_Re { get => Get<float>("EINRUCK_RE"); set => Set("EINRUCK_RE", value); }

        public float Einruck_Vo { get => Get<float>("EINRUCK_VO"); set => Set("EINRUCK_VO", value); }

        public int Fugen_Stz { get => Get<int>("FUGEN_STZ"); set => Set("FUGEN_STZ", value); }

        public int Gen_Platte { get => Get<int>("GEN_PLATTE"); set => Set("GEN_PLATTE", value); }

        public int Hint_Glatt { get => Get<int>("HINT_GLATT"); set => Set("HINT_GLATT", value); }

        public int Kippen { get => Get<int>("KIPPEN"); set => Set("KIPPEN", value); }

        public int Kms_Kont { get => Get<int>("KMS_KONT"); set => Set("KMS_KONT", value); }

        public string Kms_Lei_Hi { get => Get<string>("KMS_LEI_HI"); set => Set("KMS_LEI_HI", value); }

        public string Kms_Lei_Li { get => Get<string>("KMS_LEI_LI"); set => Set("KMS_LEI_LI", value); }

        public string Kms_Lei_Re { get => Get<string>("KMS_LEI_RE"); set => Set("KMS_LEI_RE", value); }

        public string Kms_Lei_Vo { get => Get<string>("KMS_LEI_VO"); set => Set("KMS_LEI_VO", value); }

        public string Kms_Platte { get => Get<string>("KMS_PLATTE"); set => Set("KMS_PLATTE", value); }

        public string Kms_Stz { get => Get<string>("KMS_STZ"); set => Set("KMS_STZ", value); }

        public float Leis_Hoehe { get => Get<float>("LEIS_HOEHE"); set => Set("LEIS_HOEHE", value); }

        public string Lz_Stz { get => Get<string>("LZ_STZ"); set => Set("LZ_STZ", value); }

        public float Max_Laenge { get => Get<float>("MAX_LAENGE"); set => Set("MAX_LAENGE", value); }

        public float Min_Laenge { get => Get<float>("MIN_LAENGE"); set => Set("MIN_LAENGE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public float Offset_Hor { get => Get<float>("OFFSET_HOR"); set => Set("OFFSET_HOR", value); }

        public float Offset_Stz { get => Get<float>("OFFSET_STZ"); set => Set("OFFSET_STZ", value); }

        public string Picture { get => Get<string>("PICTURE"); set => Set("PICTURE", value); }

        public string Pk_Prinzip { get => Get<string>("PK_PRINZIP"); set => Set("PK_PRINZIP", value); }

        public int Pk_Verlauf { get => Get<int>("PK_VERLAUF"); set => Set("PK_VERLAUF", value); }

        public string SDia_Ub_Hy { get => Get<string>("SDIA_UB_HY"); set => Set("SDIA_UB_HY", value); }

        public string SDia_Ub_Vy { get => Get<string>("SDIA_UB_VY"); set => Set("SDIA_UB_VY", value); }

        public string SDia_Ubs_H { get => Get<string>("SDIA_UBS_H"); set => Set("SDIA_UBS_H", value); }

        public string SDia_Ubs_V { get => Get<string>("SDIA_UBS_V"); set => Set("SDIA_UBS_V", value); }

        public string SEinr_Eck { get => Get<string>("SEINR_ECK"); set => Set("SEINR_ECK", value); }

        public string SEinr_Hi { get => Get<string>("SEINR_HI"); set => Set("SEINR_HI", value); }

        public string SEinr_Li { get => Get<string>("SEINR_LI"); set => Set("SEINR_LI", value); }

        public string SEinr_Re { get => Get<string>("SEINR_RE"); set => Set("SEINR_RE", value); }

        public string SEinr_Vo { get => Get<string>("SEINR_VO"); set => Set("SEINR_VO", value); }

        public string SLeis_Hoeh { get => Get<string>("SLEIS_HOEH"); set => Set("SLEIS_HOEH", value); }

        public string SMax_Laeng { get => Get<string>("SMAX_LAENG"); set => Set("SMAX_LAENG", value); }

        public string SMin_Laeng { get => Get<string>("SMIN_LAENG"); set => Set("SMIN_LAENG", value); }

        public string SOffset_H { get => Get<string>("SOFFSET_H"); set => Set("SOFFSET_H", value); }

        public string SOffst_Stz { get => Get<string>("SOFFST_STZ"); set => Set("SOFFST_STZ", value); }

        public int Stz_Frei { get => Get<int>("STZ_FREI"); set => Set("STZ_FREI", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Sz_Offset { get => Get<string>("SZ_OFFSET"); set => Set("SZ_OFFSET", value); }

        public int Trenfuge { get => Get<int>("TRENFUGE"); set => Set("TRENFUGE", value); }

        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }

        public int Uberg_Hili { get => Get<int>("UBERG_HILI"); set => Set("UBERG_HILI", value); }

        public int Uberg_Hire { get => Get<int>("UBERG_HIRE"); set => Set("UBERG_HIRE", value); }

        public int Uberg_Kont { get => Get<int>("UBERG_KONT"); set => Set("UBERG_KONT", value); }

        public int Uberg_Voli { get => Get<int>("UBERG_VOLI"); set => Set("UBERG_VOLI", value); }

        public int Uberg_Vore { get => Get<int>("UBERG_VORE"); set => Set("UBERG_VORE", value); }

        public int Vorn_Glatt { get => Get<int>("VORN_GLATT"); set => Set("VORN_GLATT", value); }

        public int Winkel_H { get => Get<int>("WINKEL_H"); set => Set("WINKEL_H", value); }

        public int Winkel_V { get => Get<int>("WINKEL_V"); set => Set("WINKEL_V", value); }

        public float Z_Offset { get => Get<float>("Z_OFFSET"); set => Set("Z_OFFSET", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));
    }
}

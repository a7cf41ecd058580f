// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Cabin: a record of table CABIN of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class Cabin : ImosDataBase, ICabin
    {
        public Cabin(ISQLConnect sqlConnect) : base(sqlConnect, "CABIN", "NAME") { }

        public string Bt_Info { get => Get<string>("BT_INFO"); set => Set("BT_INFO", value); }

        public string Cpinfo { get => Get<string>("CPINFO"); set => Set("CPINFO", value); }

        public string Cpinfotext { get => Get<string>("CPINFOTEXT"); set => Set("CPINFOTEXT", value); }

        public bool Do_Nut_Erb { get => Get<bool>("DO_NUT_ERB"); set => Set("DO_NUT_ERB", value); }

        public int Hirechtwbe { get => Get<int>("HIRECHTWBE"); set => Set("HIRECHTWBE", value); }

        public int Hirechtwti { get => Get<int>("HIRECHTWTI"); set => Set("HIRECHTWTI", value); }

        public float Hoehe { get => Get<float>("HOEHE"); set => Set("HOEHE", value); }

        public string Kms { get => Get<string>("KMS"); set => Set("KMS", value); }

        public int Konsttyp { get => Get<int>("KONSTTYP"); set => Set("KONSTTYP", value); }

        public float Minabsloch { get => Get<float>("MINABSLOCH"); set => Set("MINABSLOCH", value); }

        public int Mirrorauto { get => Get<int>("MIRRORAUTO"); set => Set("MIRRORAUTO", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Nut_Erb { get => Get<string>("NUT_ERB"); set => Set("NUT_ERB", value); }

        public int O_Eb_Senkr { get => Get<int>("O_EB_SENKR"); set => Set("O_EB_SENKR", value); }

        public int Oebhiandrs { get => Get<int>("OEBHIANDRS"); set => Set("OEBHIANDRS", value); }

        public string Shoehe { get => Get<string>("SHOEHE"); set => Set("SHOEHE", value); }

        public string Sminabloch { get => Get<string>("SMINABLOCH"); set => Set("SMINABLOCH", value); }

        public string Sx_Winkel { get => Get<string>("SX_WINKEL"); set => Set("SX_WINKEL", value); }

        public string Sy_Winkel { get => Get<string>("SY_WINKEL"); set => Set("SY_WINKEL", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public string Ueberst_H { get => Get<string>("UEBERST_H"); set => Set("UEBERST_H", value); }

        public string Ueberst_L { get => Get<string>("UEBERST_L"); set => Set("UEBERST_L", value); }

        public string Ueberst_R { get => Get<string>("UEBERST_R"); set => Set("UEBERST_R", value); }

        public string Ueberst_V { get => Get<string>("UEBERST_V"); set => Set("UEBERST_V", value); }

        public int Vorechtwbe { get => Get<int>("VORECHTWBE"); set => Set("VORECHTWBE", value); }

        public int Vorechtwti { get => Get<int>("VORECHTWTI"); set => Set("VORECHTWTI", value); }

        public float X_Winkel { get => Get<float>("X_WINKEL"); set => Set("X_WINKEL", value); }

        public float Y_Winkel { get => Get<float>("Y_WINKEL"); set => Set("Y_WINKEL", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Cabin(sqlConnect).Delete(Where("NAME", name));
    }
}

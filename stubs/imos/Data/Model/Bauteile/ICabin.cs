// Stand-in for imos.Data.Model.Bauteile.ICabin: a record of table CABIN of the host's database (see Cabin).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface ICabin : IimosData
    {
        string Bt_Info { get; set; }

        string Cpinfo { get; set; }

        string Cpinfotext { get; set; }

        bool Do_Nut_Erb { get; set; }

        int Hirechtwbe { get; set; }

        int Hirechtwti { get; set; }

        float Hoehe { get; set; }

        string Kms { get; set; }

        int Konsttyp { get; set; }

        float Minabsloch { get; set; }

        int Mirrorauto { get; set; }

        string Nut_Erb { get; set; }

        int O_Eb_Senkr { get; set; }

        int Oebhiandrs { get; set; }

        string Shoehe { get; set; }

        string Sminabloch { get; set; }

        string Sx_Winkel { get; set; }

        string Sy_Winkel { get; set; }

        int Type { get; set; }

        string Ueberst_H { get; set; }

        string Ueberst_L { get; set; }

        string Ueberst_R { get; set; }

        string Ueberst_V { get; set; }

        int Vorechtwbe { get; set; }

        int Vorechtwti { get; set; }

        float X_Winkel { get; set; }

        float Y_Winkel { get; set; }
    }
}

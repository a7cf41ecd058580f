// Stand-in for imos.Data.Model.Schubkasten.IDR_Main: a record of table DR_MAIN of the host's database (see DR_Main).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDR_Main : IimosData
    {
        string Boxdepth { get; set; }

        string Boxheight { get; set; }

        string Connsit_Slide { get; set; }

        int Deeprefside { get; set; }

        string Dr_X { get; set; }

        string Dr_Z { get; set; }

        string Drds_Befr { get; set; }

        string Drds_Bosh { get; set; }

        string Drds_Tefr { get; set; }

        string Drds_Tosh { get; set; }

        string DrmainInfo { get; set; }

        bool Fixbox { get; set; }

        bool Fixdepth { get; set; }

        bool Fixheight { get; set; }

        bool Ignore_Drdsbosh { get; set; }

        bool Ignore_Drdstosh { get; set; }

        int Innerdrawpos { get; set; }

        string Name { get; set; }

        bool Purchbox { get; set; }

        string Purchboxinfo { get; set; }

        int Ref_Bs { get; set; }

        int Sl_Place { get; set; }

        bool Slideflex { get; set; }

        int Type { get; set; }
    }
}

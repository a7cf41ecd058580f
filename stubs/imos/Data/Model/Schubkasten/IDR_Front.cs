// Stand-in for imos.Data.Model.Schubkasten.IDR_Front: a record of table DR_FRONT of the host's database (see DR_Front).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDR_Front : IimosData
    {
        string Connsit_Pull { get; set; }

        string Connsit_Pull2 { get; set; }

        string Connsit_Pull3 { get; set; }

        bool Foreign_Front { get; set; }

        bool Move_Foreign_Front { get; set; }

        string Part_Def { get; set; }

        string Part_Info { get; set; }

        bool Set_Front { get; set; }

        string Thkstr { get; set; }
    }
}

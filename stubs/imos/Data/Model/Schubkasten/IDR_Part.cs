// Stand-in for imos.Data.Model.Schubkasten.IDR_Part: a record of table DR_PART of the host's database (see DR_Part).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDR_Part : IimosData
    {
        string Info_Back { get; set; }

        string Info_Bot { get; set; }

        string Info_Front { get; set; }

        string Part_Back { get; set; }

        string Part_Bot { get; set; }

        string Part_Front { get; set; }

        bool Set_Bottom { get; set; }

        bool Set_Front { get; set; }

        string Thk_Back { get; set; }

        string Thk_Bot { get; set; }

        string Thk_Front { get; set; }
    }
}

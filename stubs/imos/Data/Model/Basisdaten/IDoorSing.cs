// Stand-in for imos.Data.Model.Basisdaten.IDoorSing: a record of table DOORSING of the host's database (see DoorSing).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDoorSing : IimosData
    {
        string Name { get; set; }

        string AltLin_Buffer { get; set; }

        string Griff_L { get; set; }

        string Griff_MitT { get; set; }

        string Griff_R { get; set; }

        string Kms { get; set; }
    }
}

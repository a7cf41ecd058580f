// Stand-in for imos.Data.Model.Variables.IImos: a record of table IMOS of the host's database (see Imos).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Variables
{
    public interface IImos : IimosData
    {
        string Name { get; set; }

        string Optinfo { get; set; }

        int Typ { get; set; }

        string Wert { get; set; }
    }
}

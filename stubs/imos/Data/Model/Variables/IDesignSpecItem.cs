// Stand-in for imos.Data.Model.Variables.IDesignSpecItem: a record of table DESIGNSPECITEM of the host's database (see DesignSpecItem).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Variables
{
    public interface IDesignSpecItem : IimosData
    {
        string VarName { get; set; }

        string Wert { get; set; }
    }
}

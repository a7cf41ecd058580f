// Stand-in for imos.Data.Model.Variables.IDesignSpecPrim: a record of table DESIGNSPECPRIM of the host's database (see DesignSpecPrim).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Variables
{
    public interface IDesignSpecPrim : IimosData
    {
        string Description { get; set; }
    }
}

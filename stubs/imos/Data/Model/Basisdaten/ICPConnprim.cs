// Stand-in for imos.Data.Model.Basisdaten.ICPConnprim: a record of table CPCONNPRIM of the host's database (see CPConnprim).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface ICPConnprim : IimosData
    {
        bool OnlyOneCon { get; set; }
    }
}

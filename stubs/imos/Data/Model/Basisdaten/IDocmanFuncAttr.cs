// Stand-in for imos.Data.Model.Basisdaten.IDocmanFuncAttr: a record of table DOCMANFUNCATTR of the host's database (see DocmanFuncAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanFuncAttr : IimosData
    {
        string Attribute { get; set; }

        int LNum { get; set; }

        string Name { get; set; }

        int VNum { get; set; }
    }
}

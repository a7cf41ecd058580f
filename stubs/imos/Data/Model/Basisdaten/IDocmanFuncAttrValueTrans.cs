// Stand-in for imos.Data.Model.Basisdaten.IDocmanFuncAttrValueTrans: a record of table DOCMANFUNCATTRVALUETRANS of the host's database (see DocmanFuncAttrValueTrans).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanFuncAttrValueTrans : IimosData
    {
    }
}

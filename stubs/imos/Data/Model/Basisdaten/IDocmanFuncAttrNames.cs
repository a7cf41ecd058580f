// Stand-in for imos.Data.Model.Basisdaten.IDocmanFuncAttrNames: a record of table DOCMANFUNCATTRNAMES of the host's database (see DocmanFuncAttrNames).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanFuncAttrNames : IimosData
    {
        string Attribute { get; set; }

        int DataType { get; set; }

        string FunctionName { get; set; }

        string Seq { get; set; }
    }
}

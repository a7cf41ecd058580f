// Stand-in for imos.Data.Model.Basisdaten.IDocmanFunctions: a record of table DOCMANFUNCTIONS of the host's database (see DocmanFunctions).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanFunctions : IimosData
    {
        string FunctionName { get; set; }

        int MsgNum { get; set; }
    }
}

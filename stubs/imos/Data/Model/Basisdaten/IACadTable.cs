// Stand-in for imos.Data.Model.Basisdaten.IACadTable: a record of table ACADTABLE of the host's database (see ACadTable).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IACadTable : IimosData
    {
        string SqlQuery { get; set; }

        string Text { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IConnTypeAttr: a record of table CONNTYPEATTR of the host's database (see ConnTypeAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IConnTypeAttr : IimosData
    {
        string Attribute { get; set; }

        string Connvalue { get; set; }

        bool Hidden { get; set; }

        string InOrder { get; set; }

        string Name { get; set; }

        string SortDirection { get; set; }

        float SortPrio { get; set; }
    }
}

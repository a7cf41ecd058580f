// Stand-in for imos.Data.Model.Basisdaten.IConnSelAttr: a record of table CONNSELATTR of the host's database (see ConnSelAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IConnSelAttr : IimosData
    {
        string Attribute { get; set; }

        bool CalcFlag { get; set; }

        string Connvalue { get; set; }

        string Name { get; set; }
    }
}

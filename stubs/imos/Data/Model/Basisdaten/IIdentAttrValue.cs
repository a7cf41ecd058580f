// Stand-in for imos.Data.Model.Basisdaten.IIdentAttrValue: a record of table IDENTATTRVALUE of the host's database (see IdentAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IIdentAttrValue : IimosData
    {
        string Attribute { get; set; }

        string Name { get; set; }

        string Value { get; set; }
    }
}

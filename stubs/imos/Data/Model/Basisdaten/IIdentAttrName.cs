// Stand-in for imos.Data.Model.Basisdaten.IIdentAttrName: a record of table IDENTATTRNAME of the host's database (see IdentAttrName).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IIdentAttrName : IimosData
    {
        string Attribute { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IDocmanFileNameAttr: a record of table DOCMANFILENAMEATTR of the host's database (see DocmanFileNameAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanFileNameAttr : IimosData
    {
        string Attribute { get; set; }

        int AttributeLength { get; set; }

        int AttributeStart { get; set; }

        int AttributeType { get; set; }

        int LNum { get; set; }

        string Name { get; set; }

        int SequenceNum { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IBarcodeFileNameAttr: a record of table BARCODEFILENAMEATTR of the host's database (see BarcodeFileNameAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IBarcodeFileNameAttr : IimosData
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

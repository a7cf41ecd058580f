// Stand-in for imos.Data.Model.Basisdaten.BarcodeContentAttr: a record of table BARCODECONTENTATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class BarcodeContentAttr : ImosDataBase, IBarcodeContentAttr
    {
        public BarcodeContentAttr(ISQLConnect sqlConnect) : base(sqlConnect, "BARCODECONTENTATTR", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int AttributeLength { get => Get<int>("ATTRIBUTELENGTH"); set => Set("ATTRIBUTELENGTH", value); }

        public int AttributeStart { get => Get<int>("ATTRIBUTESTART"); set => Set("ATTRIBUTESTART", value); }

        public int AttributeType { get => Get<int>("ATTRIBUTETYPE"); set => Set("ATTRIBUTETYPE", value); }

        public int LNum { get => Get<int>("LNUM"); set => Set("LNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }
    }
}

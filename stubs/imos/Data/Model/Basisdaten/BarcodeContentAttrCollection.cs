// Stand-in for imos.Data.Model.Basisdaten.BarcodeContentAttrCollection: the rows of table BARCODECONTENTATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class BarcodeContentAttrCollection : ImosCollection<IBarcodeContentAttr>
    {
        public BarcodeContentAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new BarcodeContentAttr(c)) { }

        public BarcodeContentAttrCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new BarcodeContentAttr(c), Where("NAME", name)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new BarcodeContentAttrCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}

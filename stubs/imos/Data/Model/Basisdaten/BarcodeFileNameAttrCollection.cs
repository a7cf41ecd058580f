// Stand-in for imos.Data.Model.Basisdaten.BarcodeFileNameAttrCollection: the rows of table BARCODEFILENAMEATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class BarcodeFileNameAttrCollection : ImosCollection<IBarcodeFileNameAttr>
    {
        public BarcodeFileNameAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new BarcodeFileNameAttr(c)) { }

        public BarcodeFileNameAttrCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new BarcodeFileNameAttr(c), Where("NAME", name)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new BarcodeFileNameAttrCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}

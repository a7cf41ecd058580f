// Stand-in for imos.Data.Model.Basisdaten.DocmanFileNameAttrCollection: the rows of table DOCMANFILENAMEATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFileNameAttrCollection : ImosCollection<IDocmanFileNameAttr>
    {
        public DocmanFileNameAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanFileNameAttr(c)) { }

        public DocmanFileNameAttrCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new DocmanFileNameAttr(c), Where("NAME", name)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DocmanFileNameAttrCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}

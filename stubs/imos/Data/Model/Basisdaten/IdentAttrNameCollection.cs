// Stand-in for imos.Data.Model.Basisdaten.IdentAttrNameCollection: the rows of table IDENTATTRNAME.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class IdentAttrNameCollection : ImosCollection<IIdentAttrName>
    {
        public IdentAttrNameCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new IdentAttrName(c)) { }
    }
}

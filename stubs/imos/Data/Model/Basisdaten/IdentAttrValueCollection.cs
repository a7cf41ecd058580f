// Stand-in for imos.Data.Model.Basisdaten.IdentAttrValueCollection: the rows of table IDENTATTRVALUE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class IdentAttrValueCollection : ImosCollection<IIdentAttrValue>
    {
        public IdentAttrValueCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new IdentAttrValue(c)) { }
    }
}

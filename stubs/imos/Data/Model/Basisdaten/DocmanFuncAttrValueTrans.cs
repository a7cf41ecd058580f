// Stand-in for imos.Data.Model.Basisdaten.DocmanFuncAttrValueTrans: a record of table DOCMANFUNCATTRVALUETRANS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFuncAttrValueTrans : ImosDataBase, IDocmanFuncAttrValueTrans
    {
        public DocmanFuncAttrValueTrans(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANFUNCATTRVALUETRANS", "NAME") { }
    }
}

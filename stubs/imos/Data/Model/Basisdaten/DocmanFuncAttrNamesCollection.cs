// Stand-in for imos.Data.Model.Basisdaten.DocmanFuncAttrNamesCollection: the rows of table DOCMANFUNCATTRNAMES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFuncAttrNamesCollection : ImosCollection<IDocmanFuncAttrNames>
    {
        public DocmanFuncAttrNamesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanFuncAttrNames(c)) { }

        public ObservableCollection<IDocmanFuncAttrNames> GetimosDataCollectionByFunctionName(string functionName) => GetimosDataCollection(Where("FUNCTIONNAME", functionName));
    }
}

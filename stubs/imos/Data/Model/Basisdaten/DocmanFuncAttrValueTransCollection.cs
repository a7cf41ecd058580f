// Stand-in for imos.Data.Model.Basisdaten.DocmanFuncAttrValueTransCollection: the rows of table DOCMANFUNCATTRVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFuncAttrValueTransCollection : ImosCollection<IDocmanFuncAttrValueTrans>
    {
        public DocmanFuncAttrValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanFuncAttrValueTrans(c)) { }

        public ObservableCollection<IDocmanFuncAttrValueTrans> GetimosDataCollectionByFunctionNameAndAttribute(string functionName, string attribute) => GetimosDataCollection(Where("FUNCTIONNAME", functionName), Where("ATTRIBUTE", attribute));

        /// <summary>One entry per translated value: Name the text, Key the value.</summary>

        public ObservableCollection<DataListElement> ConvertToDataList(IEnumerable<IDocmanFuncAttrValueTrans> values) => new ObservableCollection<DataListElement>(values.Select((v, i) => new DataListElement { Index = i, Key = ((ImosDataBase)v).GetValue("VALUE")?.ToString() ?? "", Name = ((ImosDataBase)v).GetValue("TEXT")?.ToString() ?? "", Data = v }));
    }
}

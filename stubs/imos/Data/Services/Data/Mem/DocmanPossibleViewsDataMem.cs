// Stand-in for imos.Data.Services.Data.Mem.DocmanPossibleViewsDataMem: the layout names and, per layout, the view names the document manager offers (table DOCMANPOSSIBLEVIEWS, columns LNAME and VNAME).
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Services.Data.Mem
{
    public class DocmanPossibleViewsDataMem
    {
        private const string TableName = "DOCMANPOSSIBLEVIEWS";

        public IEnumerable<DataListElement> GetLNameDataList()
        {
            return ToDataList(ImosTableStore.Table(TableName).Select().Select(row => Convert.ToString(row["LNAME"])));
        }

        public IEnumerable<DataListElement> GetVNameDataList(string lName)
        {
            return ToDataList(ImosTableStore.Table(TableName).Select(ImosDataBase.Where("LNAME", lName)).Select(row => Convert.ToString(row["VNAME"])));
        }

        private static IEnumerable<DataListElement> ToDataList(IEnumerable<string> names)
        {
            return names.Distinct().Select((name, index) => new DataListElement { Index = index, Key = name, Name = name }).ToList();
        }
    }
}

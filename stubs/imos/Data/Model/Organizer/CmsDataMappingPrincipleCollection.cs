// Stand-in for imos.Data.Model.Organizer.CmsDataMappingPrincipleCollection: the rows of table CMSDATAMAPPINGPRINCIPLE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsDataMappingPrincipleCollection : ImosCollection<ICmsDataMappingPrinciple>
    {
        public CmsDataMappingPrincipleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CmsDataMappingPrinciple(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetMappingNameList() => ToNameList(GetimosDataCollection());
    }
}

// Stand-in for imos.Data.Model.Organizer.CmsDataMappingItemCollection: the rows of table CMSDATAMAPPINGITEM.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsDataMappingItemCollection : ImosCollection<ICmsDataMappingItem>
    {
        public CmsDataMappingItemCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CmsDataMappingItem(c)) { }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.ArticlecategoryAttrNameCollection: the rows of table ARTICLECATEGORYATTRNAME.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ArticlecategoryAttrNameCollection : ImosCollection<IArticlecategoryAttrName>
    {
        public ArticlecategoryAttrNameCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new ArticlecategoryAttrName(c)) { }
    }
}

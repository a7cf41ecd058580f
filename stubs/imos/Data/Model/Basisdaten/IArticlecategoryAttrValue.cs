// Stand-in for imos.Data.Model.Basisdaten.IArticlecategoryAttrValue: a record of table ARTICLECATEGORYATTRVALUE of the host's database (see ArticlecategoryAttrValue).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IArticlecategoryAttrValue : IimosData
    {
        string Value { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IArticlecategoryAttrName: a record of table ARTICLECATEGORYATTRNAME of the host's database (see ArticlecategoryAttrName).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IArticlecategoryAttrName : IimosData
    {
        int Datatype { get; set; }

        int Msgnum { get; set; }

        string Name { get; set; }
    }
}

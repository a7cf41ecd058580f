// Stand-in for imos.Data.Model.Basisdaten.IArticlecategory: a record of table ARTICLECATEGORY of the host's database (see Articlecategory).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IArticlecategory : IimosData
    {
        bool Is_Default { get; set; }

        string Text { get; set; }
    }
}

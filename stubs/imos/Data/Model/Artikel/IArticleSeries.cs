// Stand-in for imos.Data.Model.Artikel.IArticleSeries: a record of table ARTICLESERIES of the host's database (see ArticleSeries).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Artikel
{
    public interface IArticleSeries : IimosData
    {
        string Text { get; set; }
    }
}

// Stand-in for imos.Data.Model.ArticleXml.IArticleXmlItemVis: a record of table ARTICLEXMLITEMVIS of the host's database (see ArticleXmlItemVis).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.ArticleXml
{
    public interface IArticleXmlItemVis : IimosData
    {
        string Name { get; set; }

        int VTyp { get; set; }

        string Value { get; set; }
    }
}

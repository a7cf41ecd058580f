// Stand-in for imos.Data.Model.ArticleXml.IArticleXmlVis: a record of table ARTICLEXMLVIS of the host's database (see ArticleXmlVis).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.ArticleXml
{
    public interface IArticleXmlVis : IimosData
    {
        string Name { get; set; }

        string Opt { get; set; }

        string Value { get; set; }
    }
}

// Stand-in for imos.Data.Model.ArticleXml.IArticleXmlAttr: a record of table ARTICLEXMLATTR of the host's database (see ArticleXmlAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.ArticleXml
{
    public interface IArticleXmlAttr : IimosData
    {
        string AttrValue { get; set; }

        string Name { get; set; }

        string Opt { get; set; }
    }
}

// Stand-in for imos.Data.Model.ArticleXml.IArticleXmlItemAttr: a record of table ARTICLEXMLITEMATTR of the host's database (see ArticleXmlItemAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.ArticleXml
{
    public interface IArticleXmlItemAttr : IimosData
    {
        string AttrValue { get; set; }

        string Name { get; set; }

        int VTyp { get; set; }
    }
}

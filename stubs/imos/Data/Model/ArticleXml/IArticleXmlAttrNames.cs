// Stand-in for imos.Data.Model.ArticleXml.IArticleXmlAttrNames: a record of table ARTICLEXMLATTRNAMES of the host's database (see ArticleXmlAttrNames).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.ArticleXml
{
    public interface IArticleXmlAttrNames : IimosData
    {
        string Attribute { get; set; }

        int DataType { get; set; }

        int MsgNum { get; set; }

        int Show { get; set; }
    }
}

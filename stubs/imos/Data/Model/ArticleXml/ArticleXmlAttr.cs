// Stand-in for imos.Data.Model.ArticleXml.ArticleXmlAttr: a record of table ARTICLEXMLATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.ArticleXml
{
    public class ArticleXmlAttr : ImosDataBase, IArticleXmlAttr
    {
        public ArticleXmlAttr(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLEXMLATTR", "NAME") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Opt { get => Get<string>("OPT"); set => Set("OPT", value); }
    }
}

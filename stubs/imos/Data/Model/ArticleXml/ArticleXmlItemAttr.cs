// Stand-in for imos.Data.Model.ArticleXml.ArticleXmlItemAttr: a record of table ARTICLEXMLITEMATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.ArticleXml
{
    public class ArticleXmlItemAttr : ImosDataBase, IArticleXmlItemAttr
    {
        public ArticleXmlItemAttr(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLEXMLITEMATTR", "NAME") { }

        public string AttrValue { get => Get<string>("ATTRVALUE"); set => Set("ATTRVALUE", value); }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int VTyp { get => Get<int>("VTYP"); set => Set("VTYP", value); }
    }
}

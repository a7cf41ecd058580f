// Stand-in for imos.Data.Model.ArticleXml.ArticleXmlVis: a record of table ARTICLEXMLVIS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.ArticleXml
{
    public class ArticleXmlVis : ImosDataBase, IArticleXmlVis
    {
        public ArticleXmlVis(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLEXMLVIS", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Opt { get => Get<string>("OPT"); set => Set("OPT", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }
    }
}

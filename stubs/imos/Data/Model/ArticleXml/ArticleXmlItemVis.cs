// Stand-in for imos.Data.Model.ArticleXml.ArticleXmlItemVis: a record of table ARTICLEXMLITEMVIS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.ArticleXml
{
    public class ArticleXmlItemVis : ImosDataBase, IArticleXmlItemVis
    {
        public ArticleXmlItemVis(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLEXMLITEMVIS", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int VTyp { get => Get<int>("VTYP"); set => Set("VTYP", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }
    }
}

// Stand-in for imos.Data.Model.ArticleXml.ArticleXmlAttrNames: a record of table ARTICLEXMLATTRNAMES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.ArticleXml
{
    public class ArticleXmlAttrNames : ImosDataBase, IArticleXmlAttrNames
    {
        public ArticleXmlAttrNames(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLEXMLATTRNAMES", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int DataType { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public string DefaultValue { get => Get<string>("DEFAULTVALUE"); set => Set("DEFAULTVALUE", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public int Show { get => Get<int>("SHOW"); set => Set("SHOW", value); }
    }
}

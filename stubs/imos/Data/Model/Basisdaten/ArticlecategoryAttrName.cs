// Stand-in for imos.Data.Model.Basisdaten.ArticlecategoryAttrName: a record of table ARTICLECATEGORYATTRNAME of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ArticlecategoryAttrName : ImosDataBase, IArticlecategoryAttrName
    {
        public ArticlecategoryAttrName(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLECATEGORYATTRNAME", "NAME") { }

        public int Datatype { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int Msgnum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}

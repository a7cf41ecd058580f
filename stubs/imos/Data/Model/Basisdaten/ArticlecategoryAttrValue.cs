// Stand-in for imos.Data.Model.Basisdaten.ArticlecategoryAttrValue: a record of table ARTICLECATEGORYATTRVALUE of the host's database (key ARTICLECATEGORY_NAME, ATTRIBUTE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ArticlecategoryAttrValue : ImosDataBase, IArticlecategoryAttrValue
    {
        public ArticlecategoryAttrValue(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLECATEGORYATTRVALUE", "ARTICLECATEGORY_NAME", "ATTRIBUTE") { }

        public string Articlecategory_Name { get => Get<string>("ARTICLECATEGORY_NAME"); set => Set("ARTICLECATEGORY_NAME", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Value { get => Get<string>("VALUE"); set => Set("VALUE", value); }

        public int Read(string articlecategoryName, string attribute) => Read(Where("ARTICLECATEGORY_NAME", articlecategoryName), Where("ATTRIBUTE", attribute));

        public static int Delete(ISQLConnect sqlConnect, string articlecategoryName) => new ArticlecategoryAttrValue(sqlConnect).Delete(Where("ARTICLECATEGORY_NAME", articlecategoryName));
    }
}

// Stand-in for imos.Data.Model.Artikel.ArticleSeries: a record of table ARTICLESERIES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Artikel
{
    public class ArticleSeries : ImosDataBase, IArticleSeries
    {
        public ArticleSeries(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLESERIES", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new ArticleSeries(sqlConnect).Delete(Where("NAME", name));
    }
}

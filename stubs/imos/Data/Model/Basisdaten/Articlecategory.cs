// Stand-in for imos.Data.Model.Basisdaten.Articlecategory: a record of table ARTICLECATEGORY of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Articlecategory : ImosDataBase, IArticlecategory
    {
        public Articlecategory(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLECATEGORY", "NAME") { }

        public string Articlecategory_Name { get => Get<string>("ARTICLECATEGORY_NAME"); set => Set("ARTICLECATEGORY_NAME", value); }

        public bool Is_Default { get => Get<bool>("IS_DEFAULT"); set => Set("IS_DEFAULT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new Articlecategory(sqlConnect).Delete(Where("NAME", name));
    }
}

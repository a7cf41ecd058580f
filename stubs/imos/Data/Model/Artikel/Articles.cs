// Stand-in for imos.Data.Model.Artikel.Articles: a record of table ARTICLES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Artikel
{
    public class Articles : ImosDataBase, IArticles
    {
        public Articles(ISQLConnect sqlConnect) : base(sqlConnect, "ARTICLES", "NAME") { }

        public string Art_Number { get => Get<string>("ART_NUMBER"); set => Set("ART_NUMBER", value); }

        public string Articlecategory_Name { get => Get<string>("ARTICLECATEGORY_NAME"); set => Set("ARTICLECATEGORY_NAME", value); }

        public string Articleseries { get => Get<string>("ARTICLESERIES"); set => Set("ARTICLESERIES", value); }

        public string AttBlock { get => Get<string>("ATTBLOCK"); set => Set("ATTBLOCK", value); }

        public string CalculationPrinciple { get => Get<string>("CALCULATIONPRINCIPLE"); set => Set("CALCULATIONPRINCIPLE", value); }

        public string Categorie { get => Get<string>("CATEGORIE"); set => Set("CATEGORIE", value); }

        public string Descript_1 { get => Get<string>("DESCRIPT_1"); set => Set("DESCRIPT_1", value); }

        public string Descript_2 { get => Get<string>("DESCRIPT_2"); set => Set("DESCRIPT_2", value); }

        public bool InDecoCatalog { get => Get<bool>("INDECOCATALOG"); set => Set("INDECOCATALOG", value); }

        public string Info_1 { get => Get<string>("INFO_1"); set => Set("INFO_1", value); }

        public string Info_10 { get => Get<string>("INFO_10"); set => Set("INFO_10", value); }

        public string Info_11 { get => Get<string>("INFO_11"); set => Set("INFO_11", value); }

        public string Info_12 { get => Get<string>("INFO_12"); set => Set("INFO_12", value); }

        public string Info_13 { get => Get<string>("INFO_13"); set => Set("INFO_13", value); }

        public string Info_14 { get => Get<string>("INFO_14"); set => Set("INFO_14", value); }

        public string Info_15 { get => Get<string>("INFO_15"); set => Set("INFO_15", value); }

        public string Info_2 { get => Get<string>("INFO_2"); set => Set("INFO_2", value); }

        public string Info_3 { get => Get<string>("INFO_3"); set => Set("INFO_3", value); }

        public string Info_4 { get => Get<string>("INFO_4"); set => Set("INFO_4", value); }

        public string Info_5 { get => Get<string>("INFO_5"); set => Set("INFO_5", value); }

        public string Info_6 { get => Get<string>("INFO_6"); set => Set("INFO_6", value); }

        public string Info_7 { get => Get<string>("INFO_7"); set => Set("INFO_7", value); }

        public string Info_8 { get => Get<string>("INFO_8"); set => Set("INFO_8", value); }

        public string Info_9 { get => Get<string>("INFO_9"); set => Set("INFO_9", value); }

        public bool IsInstallation { get => Get<bool>("ISINSTALLATION"); set => Set("ISINSTALLATION", value); }

        public bool IsOwnPosition { get => Get<bool>("ISOWNPOSITION"); set => Set("ISOWNPOSITION", value); }

        public bool IsPurchased { get => Get<bool>("ISPURCHASED"); set => Set("ISPURCHASED", value); }

        public string Main_Name { get => Get<string>("MAIN_NAME"); set => Set("MAIN_NAME", value); }

        public string Manufactur { get => Get<string>("MANUFACTUR"); set => Set("MANUFACTUR", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Picture { get => Get<string>("PICTURE"); set => Set("PICTURE", value); }

        public string Price_1 { get => Get<string>("PRICE_1"); set => Set("PRICE_1", value); }

        public string Set_ { get => Get<string>("SET_"); set => Set("SET_", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public string Var_List { get => Get<string>("VAR_LIST"); set => Set("VAR_LIST", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Articles(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Artikel.IArticles: a record of table ARTICLES of the host's database (see Articles).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Artikel
{
    public interface IArticles : IimosData
    {
        string Art_Number { get; set; }

        string AttBlock { get; set; }

        string Categorie { get; set; }

        string Descript_1 { get; set; }

        string Descript_2 { get; set; }

        string Info_1 { get; set; }

        string Info_10 { get; set; }

        string Info_11 { get; set; }

        string Info_12 { get; set; }

        string Info_13 { get; set; }

        string Info_14 { get; set; }

        string Info_15 { get; set; }

        string Info_2 { get; set; }

        string Info_3 { get; set; }

        string Info_4 { get; set; }

        string Info_5 { get; set; }

        string Info_6 { get; set; }

        string Info_7 { get; set; }

        string Info_8 { get; set; }

        string Info_9 { get; set; }

        string Main_Name { get; set; }

        string Manufactur { get; set; }

        string Picture { get; set; }

        string Price_1 { get; set; }

        string Set_ { get; set; }

        int Type { get; set; }
    }
}

// Stand-in for imos.Data.Model.Artikel.ArticlesCollection: the rows of table ARTICLES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Artikel
{
    public class ArticlesCollection : ImosCollection<IArticles>
    {
        public ArticlesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Articles(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());

        public enum TYPE
                {
                    _DRE,
                }

        public bool Exists(string name, TYPE type) => GetimosDataCollection(Where("NAME", name), Where("TYPE", (int)type)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList(TYPE type) => ToNameList(GetimosDataCollection(Where("TYPE", (int)type)));
    }
}

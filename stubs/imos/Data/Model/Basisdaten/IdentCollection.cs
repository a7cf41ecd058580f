// Stand-in for imos.Data.Model.Basisdaten.IdentCollection: the rows of table IDENT.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class IdentCollection : ImosCollection<IIdent>
    {
        public IdentCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Ident(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}

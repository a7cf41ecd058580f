// Stand-in for imos.Data.Model.Basisdaten.ImosdoorsinfoCollection: the rows of table IMOSDOORSINFO.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// Exists looks rows up by NAME, and GetNameList lists every row.
    /// </summary>
    public class ImosdoorsinfoCollection : ImosCollection<IImosdoorsinfo>
    {
        public ImosdoorsinfoCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Imosdoorsinfo(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}

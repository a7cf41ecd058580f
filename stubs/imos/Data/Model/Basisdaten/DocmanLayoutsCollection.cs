// Stand-in for imos.Data.Model.Basisdaten.DocmanLayoutsCollection: the rows of table DOCMANLAYOUTS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanLayoutsCollection : ImosCollection<IDocmanLayouts>
    {
        public DocmanLayoutsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanLayouts(c)) { }

        public ObservableCollection<IDocmanLayouts> GetimosDataCollectionByName(string name) => GetimosDataCollection(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Basisdaten.DocmanViewportsCollection: the rows of table DOCMANVIEWPORTS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanViewportsCollection : ImosCollection<IDocmanViewports>
    {
        public DocmanViewportsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanViewports(c)) { }

        public ObservableCollection<IDocmanViewports> GetimosDataCollectionByNameAndLNum(string name, int lNum) => GetimosDataCollection(Where("NAME", name), Where("LNUM", lNum));
    }
}

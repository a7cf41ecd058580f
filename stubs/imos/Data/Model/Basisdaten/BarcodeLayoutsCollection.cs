// Stand-in for imos.Data.Model.Basisdaten.BarcodeLayoutsCollection: the rows of table BARCODELAYOUTS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class BarcodeLayoutsCollection : ImosCollection<IBarcodeLayouts>
    {
        public BarcodeLayoutsCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new BarcodeLayouts(c)) { }

        public ObservableCollection<IBarcodeLayouts> GetimosDataCollectionByName(string name) => GetimosDataCollection(Where("NAME", name));
    }
}

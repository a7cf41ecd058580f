// Stand-in for imos.Data.Model.Basisdaten.DoorCollection: the rows of table DOOR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DoorCollection : ImosCollection<IDoor>
    {
        public DoorCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Door(c)) { }

        public bool Exists(string name) => GetimosDataCollection(Where("NAME", name)).Count > 0;

        public ObservableCollection<DataListElement> GetNameList() => ToNameList(GetimosDataCollection());
    }
}

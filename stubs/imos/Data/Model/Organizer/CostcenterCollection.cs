// Stand-in for imos.Data.Model.Organizer.CostcenterCollection: the rows of table COSTCENTER.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CostcenterCollection : ImosCollection<ICostcenter>
    {
        public CostcenterCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Costcenter(c)) { }

        public ObservableCollection<DataListElement> GetCostcenterNameList() => ToNameList(GetimosDataCollection());
    }
}

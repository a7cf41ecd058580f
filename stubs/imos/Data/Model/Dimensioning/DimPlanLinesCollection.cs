// Stand-in for imos.Data.Model.Dimensioning.DimPlanLinesCollection: the rows of table DIMPLANLINES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimPlanLinesCollection : ImosCollection<IDimPlanLines>
    {
        public DimPlanLinesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DimPlanLines(c)) { }

        public ObservableCollection<IDimPlanLines> GetimosDataCollectionByName(string name) => GetimosDataCollection(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Dimensioning.DimPlanAttCollection: the rows of table DIMPLANATT.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimPlanAttCollection : ImosCollection<IDimPlanAtt>
    {
        public DimPlanAttCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DimPlanAtt(c)) { }

        public ObservableCollection<IDimPlanAtt> GetimosDataCollectionByName(string name, int lineNr) => GetimosDataCollection(Where("NAME", name), Where("LINENR", lineNr));
    }
}

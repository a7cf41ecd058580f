// Stand-in for imos.Data.Model.Dimensioning.DimElevLinesCollection: the rows of table DIMELEVLINES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimElevLinesCollection : ImosCollection<IDimElevLines>
    {
        public DimElevLinesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DimElevLines(c)) { }

        public ObservableCollection<IDimElevLines> GetimosDataCollectionByName(string name) => GetimosDataCollection(Where("NAME", name));
    }
}

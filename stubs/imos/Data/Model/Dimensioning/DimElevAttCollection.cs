// Stand-in for imos.Data.Model.Dimensioning.DimElevAttCollection: the rows of table DIMELEVATT.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimElevAttCollection : ImosCollection<IDimElevAtt>
    {
        public DimElevAttCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DimElevAtt(c)) { }

        public ObservableCollection<IDimElevAtt> GetimosDataCollectionByName(string name, int lineNr) => GetimosDataCollection(Where("NAME", name), Where("LINENR", lineNr));
    }
}

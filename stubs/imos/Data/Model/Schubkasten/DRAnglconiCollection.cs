// Stand-in for imos.Data.Model.Schubkasten.DRAnglconiCollection: the rows of table DRANGLCONI.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglconiCollection : ImosCollection<IDRAnglconi>
    {
        public DRAnglconiCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DRAnglconi(c)) { }
    }
}

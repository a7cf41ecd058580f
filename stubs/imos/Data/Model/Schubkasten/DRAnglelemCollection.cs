// Stand-in for imos.Data.Model.Schubkasten.DRAnglelemCollection: the rows of table DRANGLELEM.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglelemCollection : ImosCollection<IDRAnglelem>
    {
        public DRAnglelemCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DRAnglelem(c)) { }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlPositioningNamesCollection: the rows of table CAMDLPOSITIONINGNAMES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlPositioningNamesCollection : ImosCollection<ICamDlPositioningNames>
    {
        public CamDlPositioningNamesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlPositioningNames(c)) { }
    }
}

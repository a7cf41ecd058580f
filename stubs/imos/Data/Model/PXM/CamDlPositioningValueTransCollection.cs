// Stand-in for imos.Data.Model.PXM.CamDlPositioningValueTransCollection: the rows of table CAMDLPOSITIONINGVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlPositioningValueTransCollection : ImosCollection<ICamDlPositioningValueTrans>
    {
        public CamDlPositioningValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlPositioningValueTrans(c)) { }

        public CamDlPositioningValueTransCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlPositioningValueTrans(c), Where("NAME", name)) { }
    }
}

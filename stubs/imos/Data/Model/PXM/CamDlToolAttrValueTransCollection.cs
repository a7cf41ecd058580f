// Stand-in for imos.Data.Model.PXM.CamDlToolAttrValueTransCollection: the rows of table CAMDLTOOLATTRVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolAttrValueTransCollection : ImosCollection<ICamDlToolAttrValueTrans>
    {
        public CamDlToolAttrValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlToolAttrValueTrans(c)) { }

        public CamDlToolAttrValueTransCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlToolAttrValueTrans(c), Where("NAME", name)) { }
    }
}

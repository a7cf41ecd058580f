// Stand-in for imos.Data.Model.PXM.CamDlGlobalAttrValueTransCollection: the rows of table CAMDLGLOBALATTRVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlGlobalAttrValueTransCollection : ImosCollection<ICamDlGlobalAttrValueTrans>
    {
        public CamDlGlobalAttrValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlGlobalAttrValueTrans(c)) { }

        public CamDlGlobalAttrValueTransCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlGlobalAttrValueTrans(c), Where("NAME", name)) { }
    }
}

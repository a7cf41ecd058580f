// Stand-in for imos.Data.Model.PXM.CamDlGlobalAttrValueCollection: the rows of table CAMDLGLOBALATTRVALUE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlGlobalAttrValueCollection : ImosCollection<ICamDlGlobalAttrValue>
    {
        public CamDlGlobalAttrValueCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlGlobalAttrValue(c)) { }
    }
}

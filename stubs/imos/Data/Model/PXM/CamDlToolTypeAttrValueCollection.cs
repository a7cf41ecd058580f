// Stand-in for imos.Data.Model.PXM.CamDlToolTypeAttrValueCollection: the rows of table CAMDLTOOLTYPEATTRVALUE (by name: the attribute values of that tool type).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolTypeAttrValueCollection : ImosCollection<ICamDlToolTypeAttrValue>
    {
        public CamDlToolTypeAttrValueCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlToolTypeAttrValue(c)) { }

        public CamDlToolTypeAttrValueCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlToolTypeAttrValue(c), Where("TOOLTYPE", name)) { }
    }
}

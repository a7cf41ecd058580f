// Stand-in for imos.Data.Model.PXM.CamDlToolAttrValueCollection: the rows of table CAMDLTOOLATTRVALUE (by name: the attribute values of that tool).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolAttrValueCollection : ImosCollection<ICamDlToolAttrValue>
    {
        public CamDlToolAttrValueCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlToolAttrValue(c), Where("TOOL", name)) { }
    }
}

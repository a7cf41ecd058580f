// Stand-in for imos.Data.Model.PXM.CamDlToolAttrNameCollection: the rows of table CAMDLTOOLATTRNAME.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolAttrNameCollection : ImosCollection<ICamDlToolAttrName>
    {
        public CamDlToolAttrNameCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlToolAttrName(c)) { }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlMachineAttrNameCollection: the rows of table CAMDLMACHINEATTRNAME.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineAttrNameCollection : ImosCollection<ICamDlMachineAttrName>
    {
        public CamDlMachineAttrNameCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineAttrName(c)) { }
    }
}

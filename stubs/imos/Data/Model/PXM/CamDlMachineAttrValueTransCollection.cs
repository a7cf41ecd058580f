// Stand-in for imos.Data.Model.PXM.CamDlMachineAttrValueTransCollection: the rows of table CAMDLMACHINEATTRVALUETRANS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineAttrValueTransCollection : ImosCollection<ICamDlMachineAttrValueTrans>, ICamDlMachineAttrValueTransCollection
    {
        public CamDlMachineAttrValueTransCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineAttrValueTrans(c)) { }

        public CamDlMachineAttrValueTransCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlMachineAttrValueTrans(c), Where("NAME", name)) { }
    }
}

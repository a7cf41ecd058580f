// Stand-in for imos.Data.Model.PXM.CamDlMachineAttrValueCollection: the rows of table CAMDLMACHINEATTRVALUE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineAttrValueCollection : ImosCollection<ICamDlMachineAttrValue>
    {
        public CamDlMachineAttrValueCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineAttrValue(c)) { }

        public CamDlMachineAttrValueCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlMachineAttrValue(c), Where("MACHINE", name)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new CamDlMachineAttrValueCollection(sqlConnect).DeleteAll(Where("MACHINE", name));
    }
}

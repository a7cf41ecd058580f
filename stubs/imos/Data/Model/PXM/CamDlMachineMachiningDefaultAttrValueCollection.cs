// Stand-in for imos.Data.Model.PXM.CamDlMachineMachiningDefaultAttrValueCollection: the rows of table CAMDLMACHINEMACHININGDEFAULTATTRVALUE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineMachiningDefaultAttrValueCollection : ImosCollection<ICamDlMachineMachiningDefaultAttrValue>
    {
        public CamDlMachineMachiningDefaultAttrValueCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineMachiningDefaultAttrValue(c)) { }

        public CamDlMachineMachiningDefaultAttrValueCollection(ISQLConnect sqlConnect, string name) : base(sqlConnect, c => new CamDlMachineMachiningDefaultAttrValue(c), Where("NAME", name)) { }

        public static int Delete(ISQLConnect sqlConnect, string name) => new CamDlMachineMachiningDefaultAttrValueCollection(sqlConnect).DeleteAll(Where("NAME", name));
    }
}

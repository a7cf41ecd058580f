// Stand-in for imos.Data.Model.PXM.CamDlMachinePrognameAttrCollection: the rows of table CAMDLMACHINEPROGNAMEATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachinePrognameAttrCollection : ImosCollection<ICamDlMachinePrognameAttr>
    {
        public CamDlMachinePrognameAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachinePrognameAttr(c)) { }

        public CamDlMachinePrognameAttrCollection(ISQLConnect sqlConnect, string machineName) : base(sqlConnect, c => new CamDlMachinePrognameAttr(c), Where("MACHINE", machineName)) { }

        public static int Delete(ISQLConnect sqlConnect, string machineName) => new CamDlMachinePrognameAttrCollection(sqlConnect).DeleteAll(Where("MACHINE", machineName));
    }
}

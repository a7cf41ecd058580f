// Stand-in for imos.Data.Model.PXM.CamDlMachineClassCollection: the rows of table CAMDLMACHINECLASS.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineClassCollection : ImosCollection<ICamDlMachineClass>
    {
        public CamDlMachineClassCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineClass(c)) { }
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlMachineOperationCollection: the rows of table CAMDLMACHINEOPERATION.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineOperationCollection : ImosCollection<ICamDlMachineOperation>
    {
        public CamDlMachineOperationCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineOperation(c)) { }

        public CamDlMachineOperationCollection(ISQLConnect sqlConnect, string machineName, int uiFlags, string stopType) : base(sqlConnect, c => new CamDlMachineOperation(c), Where("MACHINE", machineName)) { }
    }
}

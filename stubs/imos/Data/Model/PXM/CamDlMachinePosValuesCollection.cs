// Stand-in for imos.Data.Model.PXM.CamDlMachinePosValuesCollection: the rows of table CAMDLMACHINEPOSVALUES.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachinePosValuesCollection : ImosCollection<ICamDlMachinePosValues>
    {
        public CamDlMachinePosValuesCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachinePosValues(c)) { }

        public CamDlMachinePosValuesCollection(ISQLConnect sqlConnect, string machineName, int position, string stopType) : base(sqlConnect, c => new CamDlMachinePosValues(c), Where("MACHINE", machineName), Where("STOPTYPE", stopType)) { }

        public static int Delete(ISQLConnect sqlConnect, string machineName, string stopType) => new CamDlMachinePosValuesCollection(sqlConnect).DeleteAll(Where("MACHINE", machineName), Where("STOPTYPE", stopType));
    }
}

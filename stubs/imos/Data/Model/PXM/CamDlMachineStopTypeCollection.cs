// Stand-in for imos.Data.Model.PXM.CamDlMachineStopTypeCollection: the rows of table CAMDLMACHINESTOPTYPE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineStopTypeCollection : ImosCollection<ICamDlMachineStopType>
    {
        public CamDlMachineStopTypeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachineStopType(c)) { }

        public CamDlMachineStopTypeCollection(ISQLConnect sqlConnect, string machineName) : base(sqlConnect, c => new CamDlMachineStopType(c), Where("NAME", machineName)) { }

        public ObservableCollection<DataListElement> GetStopTypeList() => ToNameList(GetimosDataCollection(), "STOPTYPE");

        public static int Delete(ISQLConnect sqlConnect, string machineName) => new CamDlMachineStopTypeCollection(sqlConnect, machineName).DeleteAll();
    }
}

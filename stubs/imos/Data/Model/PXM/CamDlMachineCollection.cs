// Stand-in for imos.Data.Model.PXM.CamDlMachineCollection: the rows of table CAMDLMACHINE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineCollection : ImosCollection<ICamDlMachine>
    {
        public CamDlMachineCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new CamDlMachine(c)) { }

        public ObservableCollection<DataListElement> GetMachineNameList() => ToNameList(GetimosDataCollection(), "MACHINE");

        public ObservableCollection<DataListElement> GetMachineNameList(string machineClass) => ToNameList(GetimosDataCollection(Where("MACHINECLASS", machineClass)), "MACHINE");
    }
}

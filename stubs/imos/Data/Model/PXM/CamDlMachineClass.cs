// Stand-in for imos.Data.Model.PXM.CamDlMachineClass: a record of table CAMDLMACHINECLASS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineClass : ImosDataBase, ICamDlMachineClass
    {
        public CamDlMachineClass(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINECLASS", "NAME") { }

        public string MachineClass { get => Get<string>("MACHINECLASS"); set => Set("MACHINECLASS", value); }

        public int MsgNum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}

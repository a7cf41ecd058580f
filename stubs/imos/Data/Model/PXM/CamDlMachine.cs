// Stand-in for imos.Data.Model.PXM.CamDlMachine: a record of table CAMDLMACHINE of the host's database (key MACHINE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachine : ImosDataBase, ICamDlMachine
    {
        public CamDlMachine(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINE", "MACHINE") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Machine { get => Get<string>("MACHINE"); set => Set("MACHINE", value); }

        public string MachineClass { get => Get<string>("MACHINECLASS"); set => Set("MACHINECLASS", value); }

        public string Supplier { get => Get<string>("SUPPLIER"); set => Set("SUPPLIER", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int ZeroOffset { get => Get<int>("ZEROOFFSET"); set => Set("ZEROOFFSET", value); }

        public int Read(string name) => Read(Where("MACHINE", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new CamDlMachine(sqlConnect).Delete(Where("MACHINE", name));
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlMachinePrognameAttr: a record of table CAMDLMACHINEPROGNAMEATTR of the host's database (key MACHINE, SEQUENCENUM).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachinePrognameAttr : ImosDataBase, ICamDlMachinePrognameAttr
    {
        public CamDlMachinePrognameAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINEPROGNAMEATTR", "MACHINE", "SEQUENCENUM") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int AttributeLength { get => Get<int>("ATTRIBUTELENGTH"); set => Set("ATTRIBUTELENGTH", value); }

        public int AttributeStart { get => Get<int>("ATTRIBUTESTART"); set => Set("ATTRIBUTESTART", value); }

        public int AttributeType { get => Get<int>("ATTRIBUTETYPE"); set => Set("ATTRIBUTETYPE", value); }

        public string Machine { get => Get<string>("MACHINE"); set => Set("MACHINE", value); }

        public int SequenceNum { get => Get<int>("SEQUENCENUM"); set => Set("SEQUENCENUM", value); }
    }
}

// Stand-in for imos.Data.Model.PXM.ICamDlMachinePrognameAttr: a record of table CAMDLMACHINEPROGNAMEATTR of the host's database (see CamDlMachinePrognameAttr).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachinePrognameAttr : IimosData
    {
        string Attribute { get; set; }

        int AttributeLength { get; set; }

        int AttributeStart { get; set; }

        int AttributeType { get; set; }

        string Machine { get; set; }

        int SequenceNum { get; set; }
    }
}

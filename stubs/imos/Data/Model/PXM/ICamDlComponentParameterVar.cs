// Stand-in for imos.Data.Model.PXM.ICamDlComponentParameterVar: a record of table CAMDLCOMPONENTPARAMETERVAR of the host's database (see CamDlComponentParameterVar).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlComponentParameterVar : IimosData
    {
        int MsgNum { get; set; }

        string ParameterVar { get; set; }
    }
}

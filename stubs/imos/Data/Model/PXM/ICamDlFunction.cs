// Stand-in for imos.Data.Model.PXM.ICamDlFunction: a record of table CAMDLFUNCTION of the host's database (see CamDlFunction).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlFunction : IimosData
    {
        string FunctionName { get; set; }
    }
}

// Stand-in for imos.Data.Model.PXM.ICamDlTool: a record of table CAMDLTOOL of the host's database (see CamDlTool).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlTool : IimosData
    {
        string Text { get; set; }

        string ToolType { get; set; }
    }
}

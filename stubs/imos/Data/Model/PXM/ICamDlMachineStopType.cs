// Stand-in for imos.Data.Model.PXM.ICamDlMachineStopType: a record of table CAMDLMACHINESTOPTYPE of the host's database (see CamDlMachineStopType).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineStopType : IimosData
    {
        bool ConvertCoords { get; set; }

        float OffsetX { get; set; }

        float OffsetY { get; set; }

        float OffsetZ { get; set; }

        float SizeX { get; set; }

        float SizeY { get; set; }

        string Name { get; set; }

        string StopType { get; set; }

        string Comment { get; set; }

        bool XMirrored { get; set; }

        bool YMirrored { get; set; }

        float MinPartX { get; set; }

        float MinPartY { get; set; }

        float MaxPartX { get; set; }

        float MaxPartY { get; set; }

        string LinkedPos { get; set; }
    }
}

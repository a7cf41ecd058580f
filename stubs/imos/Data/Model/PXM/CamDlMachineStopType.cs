// Stand-in for imos.Data.Model.PXM.CamDlMachineStopType: a record of table CAMDLMACHINESTOPTYPE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineStopType : ImosDataBase, ICamDlMachineStopType
    {
        public CamDlMachineStopType(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINESTOPTYPE", "NAME") { }

        public bool ConvertCoords { get => Get<bool>("CONVERTCOORDS"); set => Set("CONVERTCOORDS", value); }

        public float OffsetX { get => Get<float>("OFFSETX"); set => Set("OFFSETX", value); }

        public float OffsetY { get => Get<float>("OFFSETY"); set => Set("OFFSETY", value); }

        public float OffsetZ { get => Get<float>("OFFSETZ"); set => Set("OFFSETZ", value); }

        public float SizeX { get => Get<float>("SIZEX"); set => Set("SIZEX", value); }

        public float SizeY { get => Get<float>("SIZEY"); set => Set("SIZEY", value); }
    }
}

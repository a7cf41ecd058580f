// Stand-in for imos.Data.Model.PXM.CamDlMachineStopType: a record of table CAMDLMACHINESTOPTYPE of the host's database (key NAME, the machine, and STOPTYPE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlMachineStopType : ImosDataBase, ICamDlMachineStopType
    {
        public CamDlMachineStopType(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLMACHINESTOPTYPE", "NAME", "STOPTYPE") { }

        public bool ConvertCoords { get => Get<bool>("CONVERTCOORDS"); set => Set("CONVERTCOORDS", value); }

        public float OffsetX { get => Get<float>("OFFSETX"); set => Set("OFFSETX", value); }

        public float OffsetY { get => Get<float>("OFFSETY"); set => Set("OFFSETY", value); }

        public float OffsetZ { get => Get<float>("OFFSETZ"); set => Set("OFFSETZ", value); }

        public float SizeX { get => Get<float>("SIZEX"); set => Set("SIZEX", value); }

        public float SizeY { get => Get<float>("SIZEY"); set => Set("SIZEY", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string StopType { get => Get<string>("STOPTYPE"); set => Set("STOPTYPE", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public bool XMirrored { get => Get<bool>("XMIRRORED"); set => Set("XMIRRORED", value); }

        public bool YMirrored { get => Get<bool>("YMIRRORED"); set => Set("YMIRRORED", value); }

        public float MinPartX { get => Get<float>("MINPARTX"); set => Set("MINPARTX", value); }

        public float MinPartY { get => Get<float>("MINPARTY"); set => Set("MINPARTY", value); }

        public float MaxPartX { get => Get<float>("MAXPARTX"); set => Set("MAXPARTX", value); }

        public float MaxPartY { get => Get<float>("MAXPARTY"); set => Set("MAXPARTY", value); }

        public string LinkedPos { get => Get<string>("LINKEDPOS"); set => Set("LINKEDPOS", value); }
    }
}

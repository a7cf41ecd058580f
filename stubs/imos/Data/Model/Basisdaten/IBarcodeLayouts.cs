// Stand-in for imos.Data.Model.Basisdaten.IBarcodeLayouts: a record of table BARCODELAYOUTS of the host's database (see BarcodeLayouts).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IBarcodeLayouts : IimosData
    {
        int BarcodeType { get; set; }

        string Comment { get; set; }

        int ErrorCorrection { get; set; }

        int Height { get; set; }

        int ImageFormat { get; set; }

        int LNum { get; set; }

        int Margin { get; set; }

        string Name { get; set; }

        string ObjectFilter { get; set; }

        int ObjectLevel { get; set; }

        int Width { get; set; }
    }
}

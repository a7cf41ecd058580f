// Stand-in for imos.Data.Model.Basisdaten.BarcodeLayouts: a record of table BARCODELAYOUTS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class BarcodeLayouts : ImosDataBase, IBarcodeLayouts
    {
        public BarcodeLayouts(ISQLConnect sqlConnect) : base(sqlConnect, "BARCODELAYOUTS", "NAME") { }

        public int BarcodeType { get => Get<int>("BARCODETYPE"); set => Set("BARCODETYPE", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int ErrorCorrection { get => Get<int>("ERRORCORRECTION"); set => Set("ERRORCORRECTION", value); }

        public int Height { get => Get<int>("HEIGHT"); set => Set("HEIGHT", value); }

        public int ImageFormat { get => Get<int>("IMAGEFORMAT"); set => Set("IMAGEFORMAT", value); }

        public int LNum { get => Get<int>("LNUM"); set => Set("LNUM", value); }

        public int Margin { get => Get<int>("MARGIN"); set => Set("MARGIN", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string ObjectFilter { get => Get<string>("OBJECTFILTER"); set => Set("OBJECTFILTER", value); }

        public int ObjectLevel { get => Get<int>("OBJECTLEVEL"); set => Set("OBJECTLEVEL", value); }

        public int Width { get => Get<int>("WIDTH"); set => Set("WIDTH", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new BarcodeLayouts(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Schubkasten.DRAnglzone: a record of table DRANGLZONE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglzone : ImosDataBase, IDRAnglzone
    {
        public DRAnglzone(ISQLConnect sqlConnect) : base(sqlConnect, "DRANGLZONE", "NAME") { }

        public string Botshelf { get => Get<string>("BOTSHELF"); set => Set("BOTSHELF", value); }

        public string DivDir { get => Get<string>("DIVDIR"); set => Set("DIVDIR", value); }

        public string Divtype { get => Get<string>("DIVTYPE"); set => Set("DIVTYPE", value); }

        public int Enmaninfbs { get => Get<int>("ENMANINFBS"); set => Set("ENMANINFBS", value); }

        public int Enmaninfdi { get => Get<int>("ENMANINFDI"); set => Set("ENMANINFDI", value); }

        public int Enmaninfts { get => Get<int>("ENMANINFTS"); set => Set("ENMANINFTS", value); }

        public string Grouptype { get => Get<string>("GROUPTYPE"); set => Set("GROUPTYPE", value); }

        public string HordefType { get => Get<string>("HORDEFTYPE"); set => Set("HORDEFTYPE", value); }

        public string Maninfobs { get => Get<string>("MANINFOBS"); set => Set("MANINFOBS", value); }

        public string Maninfodi { get => Get<string>("MANINFODI"); set => Set("MANINFODI", value); }

        public string Maninfots { get => Get<string>("MANINFOTS"); set => Set("MANINFOTS", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string SDivAngle { get => Get<string>("SDIVANGLE"); set => Set("SDIVANGLE", value); }

        public int Shelfedge { get => Get<int>("SHELFEDGE"); set => Set("SHELFEDGE", value); }

        public int Shelfori { get => Get<int>("SHELFORI"); set => Set("SHELFORI", value); }

        public string SizeRefedg1 { get => Get<string>("SIZEREFEDG1"); set => Set("SIZEREFEDG1", value); }

        public string SizeRefedg2 { get => Get<string>("SIZEREFEDG2"); set => Set("SIZEREFEDG2", value); }

        public string SizeRefmid { get => Get<string>("SIZEREFMID"); set => Set("SIZEREFMID", value); }

        public string SizeRefout1 { get => Get<string>("SIZEREFOUT1"); set => Set("SIZEREFOUT1", value); }

        public string SizeRefout2 { get => Get<string>("SIZEREFOUT2"); set => Set("SIZEREFOUT2", value); }

        public string SizeReftype { get => Get<string>("SIZEREFTYPE"); set => Set("SIZEREFTYPE", value); }

        public string Topshelf { get => Get<string>("TOPSHELF"); set => Set("TOPSHELF", value); }

        public string TreeId { get => Get<string>("TREEID"); set => Set("TREEID", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DRAnglzone(sqlConnect).Delete(Where("NAME", name));
    }
}

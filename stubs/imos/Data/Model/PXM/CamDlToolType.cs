// Stand-in for imos.Data.Model.PXM.CamDlToolType: a record of table CAMDLTOOLTYPE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlToolType : ImosDataBase, ICamDlToolType
    {
        public CamDlToolType(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOLTYPE", "NAME") { }

        public int Geometry { get => Get<int>("GEOMETRY"); set => Set("GEOMETRY", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new CamDlToolType(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.PXM.CamDlTool: a record of table CAMDLTOOL of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.PXM
{
    public class CamDlTool : ImosDataBase, ICamDlTool
    {
        public CamDlTool(ISQLConnect sqlConnect) : base(sqlConnect, "CAMDLTOOL", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public string ToolType { get => Get<string>("TOOLTYPE"); set => Set("TOOLTYPE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new CamDlTool(sqlConnect).Delete(Where("NAME", name));
    }
}

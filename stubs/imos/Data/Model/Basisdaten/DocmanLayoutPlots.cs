// Stand-in for imos.Data.Model.Basisdaten.DocmanLayoutPlots: a record of table DOCMANLAYOUTPLOTS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanLayoutPlots : ImosDataBase, IDocmanLayoutPlots
    {
        public DocmanLayoutPlots(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANLAYOUTPLOTS", "NAME") { }

        public int LNum { get => Get<int>("LNUM"); set => Set("LNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string PlotSettings { get => Get<string>("PLOTSETTINGS"); set => Set("PLOTSETTINGS", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DocmanLayoutPlots(sqlConnect).Delete(Where("NAME", name));
    }
}

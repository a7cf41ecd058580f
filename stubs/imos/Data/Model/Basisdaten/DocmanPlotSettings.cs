// Stand-in for imos.Data.Model.Basisdaten.DocmanPlotSettings: a record of table DOCMANPLOTSETTINGS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanPlotSettings : ImosDataBase, IDocmanPlotSettings
    {
        public DocmanPlotSettings(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANPLOTSETTINGS", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }
    }
}

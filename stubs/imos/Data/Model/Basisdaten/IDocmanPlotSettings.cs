// Stand-in for imos.Data.Model.Basisdaten.IDocmanPlotSettings: a record of table DOCMANPLOTSETTINGS of the host's database (see DocmanPlotSettings).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanPlotSettings : IimosData
    {
        string Name { get; set; }
    }
}

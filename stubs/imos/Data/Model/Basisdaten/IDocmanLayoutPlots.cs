// Stand-in for imos.Data.Model.Basisdaten.IDocmanLayoutPlots: a record of table DOCMANLAYOUTPLOTS of the host's database (see DocmanLayoutPlots).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanLayoutPlots : IimosData
    {
        string PlotSettings { get; set; }
    }
}

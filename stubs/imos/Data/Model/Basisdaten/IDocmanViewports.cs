// Stand-in for imos.Data.Model.Basisdaten.IDocmanViewports: a record of table DOCMANVIEWPORTS of the host's database (see DocmanViewports).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanViewports : IimosData
    {
        int CombineWithPrev { get; set; }

        string Comment { get; set; }

        string FunctionName { get; set; }

        bool IsMainView { get; set; }

        int LNum { get; set; }

        string Name { get; set; }

        string ObjectFilter { get; set; }

        int ObjectLevel { get; set; }

        int SpotlightInLevel { get; set; }

        string VName { get; set; }

        int VNum { get; set; }

        int Zoomall { get; set; }
    }
}

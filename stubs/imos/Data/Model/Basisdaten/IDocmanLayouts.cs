// Stand-in for imos.Data.Model.Basisdaten.IDocmanLayouts: a record of table DOCMANLAYOUTS of the host's database (see DocmanLayouts).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanLayouts : IimosData
    {
        bool BW_Mode { get; set; }

        string Comment { get; set; }

        bool Dwg { get; set; }

        bool Eps { get; set; }

        string FillChar { get; set; }

        bool Imoseps { get; set; }

        bool Jpg { get; set; }

        string LName { get; set; }

        int LNum { get; set; }

        string Name { get; set; }

        bool Pdf { get; set; }

        bool Png { get; set; }

        bool Printer { get; set; }
    }
}

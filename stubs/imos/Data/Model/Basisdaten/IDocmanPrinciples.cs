// Stand-in for imos.Data.Model.Basisdaten.IDocmanPrinciples: a record of table DOCMANPRINCIPLES of the host's database (see DocmanPrinciples).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDocmanPrinciples : IimosData
    {
        string Comment { get; set; }

        int PDFOutput { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IBarcodePrinciples: a record of table BARCODEPRINCIPLES of the host's database (see BarcodePrinciples).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IBarcodePrinciples : IimosData
    {
        string Comment { get; set; }
    }
}

// Stand-in for imos.Data.Model.Auftragsdaten.IInspirationOrder: a record of table INSPIRATIONORDER of the host's database (see InspirationOrder).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Auftragsdaten
{
    public interface IInspirationOrder : IimosData
    {
        float Cost { get; set; }

        string Description { get; set; }

        string Ordername { get; set; }

        string PicturePath { get; set; }

        string Tags { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IImosdoorsinfo: a record of table IMOSDOORSINFO of the host's database (see Imosdoorsinfo).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IImosdoorsinfo : IimosData
    {
        int UseTuerLinks { get; set; }

        int UseTuerRechts { get; set; }
    }
}

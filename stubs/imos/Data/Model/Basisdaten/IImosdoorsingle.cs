// Stand-in for imos.Data.Model.Basisdaten.IImosdoorsingle: a record of table IMOSDOORSINGLE of the host's database (see Imosdoorsingle).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IImosdoorsingle : IimosData
    {
        string Name { get; set; }

        int Nr { get; set; }

        string Kms { get; set; }

        string Griff1 { get; set; }

        string Griff2 { get; set; }

        string Griff3 { get; set; }
    }
}

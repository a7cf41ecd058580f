// Stand-in for imos.Data.Model.Basisdaten.IImosdoorsingle: a record of table IMOSDOORSINGLE of the host's database (see Imosdoorsingle).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IImosdoorsingle : IimosData
    {
    }
}

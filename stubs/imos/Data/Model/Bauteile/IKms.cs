// Stand-in for imos.Data.Model.Bauteile.IKms: a record of table KMS of the host's database (see Kms).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IKms : IimosData
    {
        string Name { get; set; }

        float Sampdim_X { get; set; }

        float Sampdim_Y { get; set; }

        string Thk { get; set; }
    }
}

// Stand-in for imos.Data.Model.Bauteile.IKmsDataModel: a record of table KMSDATAMODEL of the host's database (see KmsDataModel).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IKmsDataModel : IimosData
    {
        string Bendcont { get; set; }

        int Benddir { get; set; }

        string ColorBottom { get; set; }

        string ColorTop { get; set; }

        int Formfinish { get; set; }

        string Grainor { get; set; }

        string Infoname { get; set; }

        string Material { get; set; }

        int Mppstat { get; set; }

        string Name { get; set; }

        int Partcatego { get; set; }

        string Planname { get; set; }

        float Sampdim_X { get; set; }

        float Sampdim_Y { get; set; }

        string Surf0 { get; set; }

        string Surf0_Grnor { get; set; }

        string Surf1 { get; set; }

        string Surf1_Grnor { get; set; }

        string Thk { get; set; }
    }
}

// Stand-in for imos.Data.Model.Organizer.ICalcSheme: a record of table CALCSHEME of the host's database (see CalcSheme).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICalcSheme : IimosData
    {
        int ArtcalcMode { get; set; }

        string Comment { get; set; }

        float Exfkval { get; set; }

        float Fgkval { get; set; }

        float Gewval { get; set; }

        float Handelval { get; set; }

        int InitPriceMode { get; set; }

        decimal Matfactor { get; set; }

        float Mgkval { get; set; }

        float MwSt { get; set; }

        string Name { get; set; }

        float Proval { get; set; }

        int Rndprec { get; set; }

        float Sonderval { get; set; }

        int Standard { get; set; }

        float Verwval { get; set; }
    }
}

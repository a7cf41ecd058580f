// Stand-in for imos.Data.Model.Organizer.ICMSRawMat: a record of table CMSRAWMAT of the host's database (see CMSRawMat).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICMSRawMat : IimosData
    {
        float B { get; set; }

        int? Grain { get; set; }

        float H { get; set; }

        System.Guid Id { get; set; }

        string ImosMatId { get; set; }

        float L { get; set; }

        string MatId { get; set; }

        int Prio { get; set; }
    }
}

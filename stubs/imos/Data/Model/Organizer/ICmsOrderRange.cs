// Stand-in for imos.Data.Model.Organizer.ICmsOrderRange: a record of table CMSORDERRANGE of the host's database (see CmsOrderRange).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsOrderRange : IimosData
    {
        string Comment { get; set; }

        int CurrentNr { get; set; }

        int DateMode { get; set; }

        string Fillchar { get; set; }

        int NrLength { get; set; }

        string Prefix { get; set; }

        string Producer { get; set; }

        string Source { get; set; }
    }
}

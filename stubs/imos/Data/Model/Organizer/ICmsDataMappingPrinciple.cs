// Stand-in for imos.Data.Model.Organizer.ICmsDataMappingPrinciple: a record of table CMSDATAMAPPINGPRINCIPLE of the host's database (see CmsDataMappingPrinciple).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsDataMappingPrinciple : IimosData
    {
        int Sequence { get; set; }

        string TextLong { get; set; }
    }
}

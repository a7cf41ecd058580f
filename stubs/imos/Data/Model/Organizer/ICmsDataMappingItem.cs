// Stand-in for imos.Data.Model.Organizer.ICmsDataMappingItem: a record of table CMSDATAMAPPINGITEM of the host's database (see CmsDataMappingItem).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsDataMappingItem : IimosData
    {
        string MappingName { get; set; }

        string Param1 { get; set; }

        string Param2 { get; set; }

        int Sequence { get; set; }

        int WorkingOption { get; set; }
    }
}

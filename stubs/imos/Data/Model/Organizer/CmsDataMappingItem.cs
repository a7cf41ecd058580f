// Stand-in for imos.Data.Model.Organizer.CmsDataMappingItem: a record of table CMSDATAMAPPINGITEM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsDataMappingItem : ImosDataBase, ICmsDataMappingItem
    {
        public CmsDataMappingItem(ISQLConnect sqlConnect) : base(sqlConnect, "CMSDATAMAPPINGITEM", "NAME") { }

        public string MappingName { get => Get<string>("MAPPINGNAME"); set => Set("MAPPINGNAME", value); }

        public string Param1 { get => Get<string>("PARAM1"); set => Set("PARAM1", value); }

        public string Param2 { get => Get<string>("PARAM2"); set => Set("PARAM2", value); }

        public int Sequence { get => Get<int>("SEQUENCE"); set => Set("SEQUENCE", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int WorkingOption { get => Get<int>("WORKINGOPTION"); set => Set("WORKINGOPTION", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new CmsDataMappingItem(sqlConnect).Delete(Where("NAME", name));
    }
}

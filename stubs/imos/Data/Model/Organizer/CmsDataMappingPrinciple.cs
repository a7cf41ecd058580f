// Stand-in for imos.Data.Model.Organizer.CmsDataMappingPrinciple: a record of table CMSDATAMAPPINGPRINCIPLE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsDataMappingPrinciple : ImosDataBase, ICmsDataMappingPrinciple
    {
        public CmsDataMappingPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "CMSDATAMAPPINGPRINCIPLE", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Sequence { get => Get<int>("SEQUENCE"); set => Set("SEQUENCE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string TextLong { get => Get<string>("TEXTLONG"); set => Set("TEXTLONG", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name) => new CmsDataMappingPrinciple(sqlConnect).Delete(Where("NAME", name));

        /// <summary>The fields of the record, each with its column (DataFieldName).</summary>
        public enum FIELD_ID_NAME
        {
            [imos.Common.DataFieldName("TEXTLONG")]
            TEXTLONG,
        }
    }
}

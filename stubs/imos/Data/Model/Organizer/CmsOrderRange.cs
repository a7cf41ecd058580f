// Stand-in for imos.Data.Model.Organizer.CmsOrderRange: a record of table CMSORDERRANGE of the host's database (key ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsOrderRange : ImosDataBase, ICmsOrderRange
    {
        public CmsOrderRange(ISQLConnect sqlConnect) : base(sqlConnect, "CMSORDERRANGE", "ID") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int CurrentNr { get => Get<int>("CURRENTNR"); set => Set("CURRENTNR", value); }

        public int DateMode { get => Get<int>("DATEMODE"); set => Set("DATEMODE", value); }

        public string Fillchar { get => Get<string>("FILLCHAR"); set => Set("FILLCHAR", value); }

        public int ID { get => Get<int>("ID"); set => Set("ID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int NrLength { get => Get<int>("NRLENGTH"); set => Set("NRLENGTH", value); }

        public string Prefix { get => Get<string>("PREFIX"); set => Set("PREFIX", value); }

        public string Producer { get => Get<string>("PRODUCER"); set => Set("PRODUCER", value); }

        public string Source { get => Get<string>("SOURCE"); set => Set("SOURCE", value); }

        public int Read(string name) => Read(Where("ID", name));

        /// <summary>The highest ID of the table; 0 when it is empty.</summary>

        public int GetMaxId() => Table.Rows.Select(r => r.TryGetValue("ID", out object v) && v != null ? Convert.ToInt32(v) : 0).DefaultIfEmpty(0).Max();
    }
}

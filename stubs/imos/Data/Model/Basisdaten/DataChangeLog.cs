// Stand-in for imos.Data.Model.Basisdaten.DataChangeLog: a record of table DATACHANGELOG of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DataChangeLog : ImosDataBase, IDataChangeLog
    {
        public DataChangeLog(ISQLConnect sqlConnect) : base(sqlConnect, "DATACHANGELOG", "NAME") { }

        public System.DateTime EventDate { get => Get<System.DateTime>("EVENTDATE"); set => Set("EVENTDATE", value); }

        public int EventType { get => Get<int>("EVENTTYPE"); set => Set("EVENTTYPE", value); }

        public string ImosUser { get => Get<string>("IMOSUSER"); set => Set("IMOSUSER", value); }

        public DATACHANGELOG_EVENT_TYPE InternalEventType { get => Get<DATACHANGELOG_EVENT_TYPE>("INTERNALEVENTTYPE"); set => Set("INTERNALEVENTTYPE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Name2 { get => Get<string>("NAME2"); set => Set("NAME2", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        /// <summary>Stamps the entry with the time and the user before it is inserted; the entry itself.</summary>
        public DataChangeLog PreInsert()
        {
            EventDate = System.DateTime.Now;
            ImosUser = System.Environment.UserName;
            return this;
        }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.IDataChangeLog: a record of table DATACHANGELOG of the host's database (see DataChangeLog).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDataChangeLog : IimosData
    {
        System.DateTime EventDate { get; set; }

        string ImosUser { get; set; }

        DATACHANGELOG_EVENT_TYPE InternalEventType { get; set; }

        string Text { get; set; }
    }
}

// Stand-in for imos.Data.Model.Production.IProductionOrder: a production order (table PRODUCTIONORDER).
using System;

namespace imos.Data.Model.Production
{
    public interface IProductionOrder : IimosData
    {
        string Aufwand { get; set; }

        DateTime Date_Create { get; set; }

        DateTime Date_Production { get; set; }

        string Endtime { get; set; }

        string Info1 { get; set; }

        string Info10 { get; set; }

        string Info2 { get; set; }

        string Info3 { get; set; }

        string Info4 { get; set; }

        string Info5 { get; set; }

        string Info6 { get; set; }

        string Info7 { get; set; }

        string Info8 { get; set; }

        string Info9 { get; set; }

        string Name { get; set; }

        string ProductionStatus { get; set; }

        string Response { get; set; }

        string Starttime { get; set; }

        string Textlong { get; set; }
    }
}

// Stand-in for imos.Data.Model.Production.ProductionOrder: a production order (table PRODUCTIONORDER, key ID).
using System;

namespace imos.Data.Model.Production
{
    public class ProductionOrder : ImosDataBase, IProductionOrder
    {
        public ProductionOrder(ISQLConnect sqlConnect) : base(sqlConnect, "PRODUCTIONORDER", "ID") { }

        public string Aufwand { get => Get<string>("AUFWAND"); set => Set("AUFWAND", value); }

        public DateTime Date_Create { get => Get<DateTime>("DATE_CREATE"); set => Set("DATE_CREATE", value); }

        public DateTime Date_Production { get => Get<DateTime>("DATE_PRODUCTION"); set => Set("DATE_PRODUCTION", value); }

        public string Endtime { get => Get<string>("ENDTIME"); set => Set("ENDTIME", value); }

        public Guid Id { get => Get<Guid>("ID"); set => Set("ID", value); }

        public string Info1 { get => Get<string>("INFO1"); set => Set("INFO1", value); }

        public string Info10 { get => Get<string>("INFO10"); set => Set("INFO10", value); }

        public string Info2 { get => Get<string>("INFO2"); set => Set("INFO2", value); }

        public string Info3 { get => Get<string>("INFO3"); set => Set("INFO3", value); }

        public string Info4 { get => Get<string>("INFO4"); set => Set("INFO4", value); }

        public string Info5 { get => Get<string>("INFO5"); set => Set("INFO5", value); }

        public string Info6 { get => Get<string>("INFO6"); set => Set("INFO6", value); }

        public string Info7 { get => Get<string>("INFO7"); set => Set("INFO7", value); }

        public string Info8 { get => Get<string>("INFO8"); set => Set("INFO8", value); }

        public string Info9 { get => Get<string>("INFO9"); set => Set("INFO9", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string ProductionStatus { get => Get<string>("PRODUCTIONSTATUS"); set => Set("PRODUCTIONSTATUS", value); }

        public string Response { get => Get<string>("RESPONSE"); set => Set("RESPONSE", value); }

        public string Starttime { get => Get<string>("STARTTIME"); set => Set("STARTTIME", value); }

        public string Textlong { get => Get<string>("TEXTLONG"); set => Set("TEXTLONG", value); }
    }
}

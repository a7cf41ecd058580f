// Stand-in for imos.Data.Model.Auftragsdaten.Proadmin: an order (table PROADMIN, key ID).
using System;

namespace imos.Data.Model.Auftragsdaten
{
    public class Proadmin : ImosDataBase, IProadmin
    {
        public Proadmin(ISQLConnect sqlConnect) : base(sqlConnect, "PROADMIN", "ID") { }

        public string Articleno { get => Get<string>("ARTICLENO"); set => Set("ARTICLENO", value); }

        public int CMS_Production { get => Get<int>("CMS_PRODUCTION"); set => Set("CMS_PRODUCTION", value); }

        public string Client { get => Get<string>("CLIENT"); set => Set("CLIENT", value); }

        public int Cnt { get => Get<int>("CNT"); set => Set("CNT", value); }

        public string Colour1 { get => Get<string>("COLOUR1"); set => Set("COLOUR1", value); }

        public string Colour2 { get => Get<string>("COLOUR2"); set => Set("COLOUR2", value); }

        public string Colour3 { get => Get<string>("COLOUR3"); set => Set("COLOUR3", value); }

        public string Colour4 { get => Get<string>("COLOUR4"); set => Set("COLOUR4", value); }

        public string Colour5 { get => Get<string>("COLOUR5"); set => Set("COLOUR5", value); }

        public string Comm { get => Get<string>("COMM"); set => Set("COMM", value); }

        public string Contype { get => Get<string>("CONTYPE"); set => Set("CONTYPE", value); }

        public DateTime Datecreate { get => Get<DateTime>("DATECREATE"); set => Set("DATECREATE", value); }

        public string Delivery_Date { get => Get<string>("DELIVERY_DATE"); set => Set("DELIVERY_DATE", value); }

        public string Design { get => Get<string>("DESIGN"); set => Set("DESIGN", value); }

        public string Detail_Spec { get => Get<string>("DETAIL_SPEC"); set => Set("DETAIL_SPEC", value); }

        public string Employee { get => Get<string>("EMPLOYEE"); set => Set("EMPLOYEE", value); }

        public string Enddate { get => Get<string>("ENDDATE"); set => Set("ENDDATE", value); }

        public int Exported { get => Get<int>("EXPORTED"); set => Set("EXPORTED", value); }

        public string Global_Spec { get => Get<string>("GLOBAL_SPEC"); set => Set("GLOBAL_SPEC", value); }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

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

        public DateTime Lchange { get => Get<DateTime>("LCHANGE"); set => Set("LCHANGE", value); }

        public string Level_4 { get => Get<string>("LEVEL_4"); set => Set("LEVEL_4", value); }

        public string Level_5 { get => Get<string>("LEVEL_5"); set => Set("LEVEL_5", value); }

        public string Level_6 { get => Get<string>("LEVEL_6"); set => Set("LEVEL_6", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string OrderstatusText { get => Get<string>("ORDERSTATUSTEXT"); set => Set("ORDERSTATUSTEXT", value); }

        public string Picture_1 { get => Get<string>("PICTURE_1"); set => Set("PICTURE_1", value); }

        public int ProductionId { get => Get<int>("PRODUCTIONID"); set => Set("PRODUCTIONID", value); }

        public string Program { get => Get<string>("PROGRAM"); set => Set("PROGRAM", value); }

        public string Shipping_Date { get => Get<string>("SHIPPING_DATE"); set => Set("SHIPPING_DATE", value); }

        public string Source { get => Get<string>("SOURCE"); set => Set("SOURCE", value); }

        public string Startdate { get => Get<string>("STARTDATE"); set => Set("STARTDATE", value); }

        public string Text_Long { get => Get<string>("TEXT_LONG"); set => Set("TEXT_LONG", value); }

        public string Text_Short { get => Get<string>("TEXT_SHORT"); set => Set("TEXT_SHORT", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        /// <summary>Adds the order; a new one (Id 0 or -1) gets the next free ID first. -1 when the ID is taken.</summary>
        public override int Insert()
        {
            if (Id <= 0)
                Id = Table.NextIdentity("ID");
            return base.Insert();
        }
    }
}

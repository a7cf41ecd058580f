// Stand-in for imos.Data.Model.Auftragsdaten.IProadmin: an order (table PROADMIN).
using System;

namespace imos.Data.Model.Auftragsdaten
{
    public interface IProadmin : IimosData
    {
        string Articleno { get; set; }

        int CMS_Production { get; set; }

        string Client { get; set; }

        string Colour1 { get; set; }

        string Colour2 { get; set; }

        string Colour3 { get; set; }

        string Colour4 { get; set; }

        string Colour5 { get; set; }

        string Comm { get; set; }

        string Contype { get; set; }

        DateTime Datecreate { get; set; }

        string Delivery_Date { get; set; }

        string Design { get; set; }

        string Detail_Spec { get; set; }

        string Employee { get; set; }

        string Enddate { get; set; }

        string Global_Spec { get; set; }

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

        DateTime Lchange { get; set; }

        string Level_4 { get; set; }

        string Level_5 { get; set; }

        string Level_6 { get; set; }

        string Name { get; set; }

        string OrderstatusText { get; set; }

        string Picture_1 { get; set; }

        string Program { get; set; }

        string Shipping_Date { get; set; }

        string Source { get; set; }

        string Startdate { get; set; }

        string Text_Long { get; set; }

        string Text_Short { get; set; }
    }
}

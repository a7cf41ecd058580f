// Stand-in for imos.Data.Model.Connections.IConnDesc: a record of table CONNDESC of the host's database (see ConnDesc).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Connections
{
    public interface IConnDesc : IimosData
    {
        string Article_Id { get; set; }

        string Color { get; set; }

        string Conntype { get; set; }

        string CpInfo { get; set; }

        System.DateTime? Date_Create { get; set; }

        string Editor { get; set; }

        int FuncElem { get; set; }

        string IFurn_Id { get; set; }

        System.DateTime? Last_Change { get; set; }

        string LcEditor { get; set; }

        string Order_Id { get; set; }

        string Photo { get; set; }

        float Price { get; set; }

        System.DateTime? Release_Date { get; set; }

        string SCFactor { get; set; }

        string SPrice { get; set; }

        string SWeight { get; set; }

        string Supplier { get; set; }

        string Text_Short { get; set; }

        System.DateTime? Valid_Until_Date { get; set; }

        int Visugrad { get; set; }
    }
}

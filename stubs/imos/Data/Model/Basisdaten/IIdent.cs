// Stand-in for imos.Data.Model.Basisdaten.IIdent: a record of table IDENT of the host's database (see Ident).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IIdent : IimosData
    {
        string Article_Id { get; set; }

        int Bomflag { get; set; }

        int Cammaxflag { get; set; }

        string Comment { get; set; }

        string Cost { get; set; }

        int Cutflag { get; set; }

        string Grpname { get; set; }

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

        int Ncflag { get; set; }

        string Ncnumber { get; set; }

        string Prodcode { get; set; }

        int Purflag { get; set; }

        string SOrder { get; set; }

        string Serialtext { get; set; }

        string Stringid { get; set; }

        int Stringpos { get; set; }

        string Typname { get; set; }

        string Veneer_ID { get; set; }
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Ident: a record of table IDENT of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Ident : ImosDataBase, IIdent
    {
        public Ident(ISQLConnect sqlConnect) : base(sqlConnect, "IDENT", "NAME") { }

        public string Article_Id { get => Get<string>("ARTICLE_ID"); set => Set("ARTICLE_ID", value); }

        public int Bomflag { get => Get<int>("BOMFLAG"); set => Set("BOMFLAG", value); }

        public int Cammaxflag { get => Get<int>("CAMMAXFLAG"); set => Set("CAMMAXFLAG", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Cost { get => Get<string>("COST"); set => Set("COST", value); }

        public int Cutflag { get => Get<int>("CUTFLAG"); set => Set("CUTFLAG", value); }

        public string Grpname { get => Get<string>("GRPNAME"); set => Set("GRPNAME", value); }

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

        public int Ncflag { get => Get<int>("NCFLAG"); set => Set("NCFLAG", value); }

        public string Ncnumber { get => Get<string>("NCNUMBER"); set => Set("NCNUMBER", value); }

        public string Prodcode { get => Get<string>("PRODCODE"); set => Set("PRODCODE", value); }

        public int Purflag { get => Get<int>("PURFLAG"); set => Set("PURFLAG", value); }

        public string SOrder { get => Get<string>("SORDER"); set => Set("SORDER", value); }

        public string Serialtext { get => Get<string>("SERIALTEXT"); set => Set("SERIALTEXT", value); }

        public string Stringid { get => Get<string>("STRINGID"); set => Set("STRINGID", value); }

        public int Stringpos { get => Get<int>("STRINGPOS"); set => Set("STRINGPOS", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Typname { get => Get<string>("TYPNAME"); set => Set("TYPNAME", value); }

        public string Veneer_ID { get => Get<string>("VENEER_ID"); set => Set("VENEER_ID", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Ident(sqlConnect).Delete(Where("NAME", name));
    }
}

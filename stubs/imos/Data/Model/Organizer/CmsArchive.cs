// Stand-in for imos.Data.Model.Organizer.CmsArchive: a record of table CMSARCHIVE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsArchive : ImosDataBase, ICmsArchive
    {
        public CmsArchive(ISQLConnect sqlConnect) : base(sqlConnect, "CMSARCHIVE", "NAME") { }

        public System.DateTime ArchDate { get => Get<System.DateTime>("ARCHDATE"); set => Set("ARCHDATE", value); }

        public string ArchUser { get => Get<string>("ARCHUSER"); set => Set("ARCHUSER", value); }

        public string Articleno { get => Get<string>("ARTICLENO"); set => Set("ARTICLENO", value); }

        public string Client { get => Get<string>("CLIENT"); set => Set("CLIENT", value); }

        public string Colour1 { get => Get<string>("COLOUR1"); set => Set("COLOUR1", value); }

        public string Colour2 { get => Get<string>("COLOUR2"); set => Set("COLOUR2", value); }

        public string Colour3 { get => Get<string>("COLOUR3"); set => Set("COLOUR3", value); }

        public string Colour4 { get => Get<string>("COLOUR4"); set => Set("COLOUR4", value); }

        public string Colour5 { get => Get<string>("COLOUR5"); set => Set("COLOUR5", value); }

        public string Comm { get => Get<string>("COMM"); set => Set("COMM", value); }

        public System.DateTime Datecreate { get => Get<System.DateTime>("DATECREATE"); set => Set("DATECREATE", value); }

        public string Delivery_Date { get => Get<string>("DELIVERY_DATE"); set => Set("DELIVERY_DATE", value); }

        public string Employee { get => Get<string>("EMPLOYEE"); set => Set("EMPLOYEE", value); }

        public string FileName { get => Get<string>("FILENAME"); set => Set("FILENAME", value); }

        public System.Guid Id { get => Get<System.Guid>("ID"); set => Set("ID", value); }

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

        public System.DateTime Lchange { get => Get<System.DateTime>("LCHANGE"); set => Set("LCHANGE", value); }

        public string Location { get => Get<string>("LOCATION"); set => Set("LOCATION", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Program { get => Get<string>("PROGRAM"); set => Set("PROGRAM", value); }

        public string Text_Long { get => Get<string>("TEXT_LONG"); set => Set("TEXT_LONG", value); }

        public string Text_Short { get => Get<string>("TEXT_SHORT"); set => Set("TEXT_SHORT", value); }
    }
}

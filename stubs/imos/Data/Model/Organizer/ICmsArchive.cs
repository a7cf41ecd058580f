// Stand-in for imos.Data.Model.Organizer.ICmsArchive: a record of table CMSARCHIVE of the host's database (see CmsArchive).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsArchive : IimosData
    {
        System.DateTime ArchDate { get; set; }

        string ArchUser { get; set; }

        string Articleno { get; set; }

        string Client { get; set; }

        string Colour1 { get; set; }

        string Colour2 { get; set; }

        string Colour3 { get; set; }

        string Colour4 { get; set; }

        string Colour5 { get; set; }

        string Comm { get; set; }

        System.DateTime Datecreate { get; set; }

        string Delivery_Date { get; set; }

        string Employee { get; set; }

        string FileName { get; set; }

        System.Guid Id { get; set; }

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

        System.DateTime Lchange { get; set; }

        string Location { get; set; }

        string Name { get; set; }

        string Program { get; set; }

        string Text_Long { get; set; }

        string Text_Short { get; set; }
    }
}

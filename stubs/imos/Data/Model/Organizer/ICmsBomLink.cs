// Stand-in for imos.Data.Model.Organizer.ICmsBomLink: a record of table CMSBOMLINK of the host's database (see CmsBomLink).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsBomLink : IimosData
    {
        string Comment { get; set; }

        string ConfigId { get; set; }

        int DirectPrint { get; set; }

        int ExportFlag { get; set; }

        string ExportPath { get; set; }

        int FileOutputFormat { get; set; }

        int InteractiveMode { get; set; }

        int Type { get; set; }

        int UseInTab { get; set; }
    }
}

// Stand-in for imos.Data.Model.Organizer.CmsBomLink: a record of table CMSBOMLINK of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsBomLink : ImosDataBase, ICmsBomLink
    {
        public CmsBomLink(ISQLConnect sqlConnect) : base(sqlConnect, "CMSBOMLINK", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string ConfigId { get => Get<string>("CONFIGID"); set => Set("CONFIGID", value); }

        public int DirectPrint { get => Get<int>("DIRECTPRINT"); set => Set("DIRECTPRINT", value); }

        public int ExportFlag { get => Get<int>("EXPORTFLAG"); set => Set("EXPORTFLAG", value); }

        public string ExportPath { get => Get<string>("EXPORTPATH"); set => Set("EXPORTPATH", value); }

        public int FileOutputFormat { get => Get<int>("FILEOUTPUTFORMAT"); set => Set("FILEOUTPUTFORMAT", value); }

        public System.Guid Id { get => Get<System.Guid>("ID"); set => Set("ID", value); }

        public int InteractiveMode { get => Get<int>("INTERACTIVEMODE"); set => Set("INTERACTIVEMODE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int UseInTab { get => Get<int>("USEINTAB"); set => Set("USEINTAB", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new CmsBomLink(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Basisdaten.Griff: a record of table GRIFF of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Basisdaten
{
    public class Griff : ImosDataBase, IGriff
    {
        public Griff(ISQLConnect sqlConnect) : base(sqlConnect, "GRIFF", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Griff(sqlConnect).Delete(Where("NAME", name));
    }
}

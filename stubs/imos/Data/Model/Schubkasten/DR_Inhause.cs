// Stand-in for imos.Data.Model.Schubkasten.DR_Inhause: a record of table DR_INHAUSE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DR_Inhause : ImosDataBase, IDR_Inhause
    {
        public DR_Inhause(ISQLConnect sqlConnect) : base(sqlConnect, "DR_INHAUSE", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DR_Inhause(sqlConnect).Delete(Where("NAME", name));
    }
}

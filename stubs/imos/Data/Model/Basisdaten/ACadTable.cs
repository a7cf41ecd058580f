// Stand-in for imos.Data.Model.Basisdaten.ACadTable: a record of table ACADTABLE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ACadTable : ImosDataBase, IACadTable
    {
        public ACadTable(ISQLConnect sqlConnect) : base(sqlConnect, "ACADTABLE", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string SqlQuery { get => Get<string>("SQLQUERY"); set => Set("SQLQUERY", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string TableStyle { get => Get<string>("TABLESTYLE"); set => Set("TABLESTYLE", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new ACadTable(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Variables.DesignSpecItem: a record of table DESIGNSPECITEM of the host's database (key NAME, VARIABLE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Variables
{
    public class DesignSpecItem : ImosDataBase, IDesignSpecItem
    {
        public DesignSpecItem(ISQLConnect sqlConnect) : base(sqlConnect, "DESIGNSPECITEM", "NAME", "VARIABLE") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Typ { get => Get<int>("TYP"); set => Set("TYP", value); }

        public string VarName { get => Get<string>("VARNAME"); set => Set("VARNAME", value); }

        public string Wert { get => Get<string>("WERT"); set => Set("WERT", value); }

        public int Read(string name, string variable) => Read(Where("NAME", name), Where("VARIABLE", variable));

        public static int Delete(ISQLConnect sqlConnect, string name) => new DesignSpecItem(sqlConnect).Delete(Where("NAME", name));
    }
}

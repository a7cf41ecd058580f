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

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Griff(sqlConnect).Delete(Where("NAME", name));
    }
}

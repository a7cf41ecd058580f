// Stand-in for imos.Data.Model.Bauteile.Griff: a record of table GRIFF of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class Griff : ImosDataBase, IGriff
    {
        public Griff(ISQLConnect sqlConnect) : base(sqlConnect, "GRIFF", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Griff(sqlConnect).Delete(Where("NAME", name));
    }
}

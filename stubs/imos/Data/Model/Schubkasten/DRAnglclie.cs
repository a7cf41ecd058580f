// Stand-in for imos.Data.Model.Schubkasten.DRAnglclie: a record of table DRANGLCLIE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglclie : ImosDataBase, IDRAnglclie
    {
        public DRAnglclie(ISQLConnect sqlConnect) : base(sqlConnect, "DRANGLCLIE", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DRAnglclie(sqlConnect).Delete(Where("NAME", name));
    }
}

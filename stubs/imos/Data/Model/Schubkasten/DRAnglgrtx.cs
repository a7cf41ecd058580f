// Stand-in for imos.Data.Model.Schubkasten.DRAnglgrtx: a record of table DRANGLGRTX of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglgrtx : ImosDataBase, IDRAnglgrtx
    {
        public DRAnglgrtx(ISQLConnect sqlConnect) : base(sqlConnect, "DRANGLGRTX", "NAME") { }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DRAnglgrtx(sqlConnect).Delete(Where("NAME", name));
    }
}

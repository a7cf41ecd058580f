// Stand-in for imos.Data.Model.Artikel.Artcalc: a record of table ARTCALC of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Artikel
{
    public class Artcalc : ImosDataBase, IArtcalc
    {
        public Artcalc(ISQLConnect sqlConnect) : base(sqlConnect, "ARTCALC", "NAME") { }
    }
}

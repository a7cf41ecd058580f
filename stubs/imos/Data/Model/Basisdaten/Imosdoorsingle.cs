// Stand-in for imos.Data.Model.Basisdaten.Imosdoorsingle: a record of table IMOSDOORSINGLE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Imosdoorsingle : ImosDataBase, IImosdoorsingle
    {
        public Imosdoorsingle(ISQLConnect sqlConnect) : base(sqlConnect, "IMOSDOORSINGLE", "NAME") { }

        public string DataCollection { get => Get<string>("DATACOLLECTION"); set => Set("DATACOLLECTION", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Imosdoorsingle(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Schubkasten.DRAnglconi: a record of table DRANGLCONI of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglconi : ImosDataBase, IDRAnglconi
    {
        public DRAnglconi(ISQLConnect sqlConnect) : base(sqlConnect, "DRANGLCONI", "NAME") { }

        public string ConSitu { get => Get<string>("CONSITU"); set => Set("CONSITU", value); }

        public int ConType { get => Get<int>("CONTYPE"); set => Set("CONTYPE", value); }

        public string ElemId { get => Get<string>("ELEMID"); set => Set("ELEMID", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DRAnglconi(sqlConnect).Delete(Where("NAME", name));
    }
}

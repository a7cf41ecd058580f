// Stand-in for imos.Data.Model.Dimensioning.DimPlanLines: a record of table DIMPLANLINES of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimPlanLines : ImosDataBase, IDimPlanLines
    {
        public DimPlanLines(ISQLConnect sqlConnect) : base(sqlConnect, "DIMPLANLINES", "NAME") { }

        public string Cad_Dimstyle { get => Get<string>("CAD_DIMSTYLE"); set => Set("CAD_DIMSTYLE", value); }

        public string Condition { get => Get<string>("CONDITION"); set => Set("CONDITION", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public int DimType { get => Get<int>("DIMTYPE"); set => Set("DIMTYPE", value); }

        public int LineNumber { get => Get<int>("LINENUMBER"); set => Set("LINENUMBER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DimPlanLines(sqlConnect).Delete(Where("NAME", name));
    }
}

// Stand-in for imos.Data.Model.Dimensioning.DimPlanAtt: a record of table DIMPLANATT of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Dimensioning
{
    public class DimPlanAtt : ImosDataBase, IDimPlanAtt
    {
        public DimPlanAtt(ISQLConnect sqlConnect) : base(sqlConnect, "DIMPLANATT", "NAME") { }

        public int AttributeNumber { get => Get<int>("ATTRIBUTENUMBER"); set => Set("ATTRIBUTENUMBER", value); }

        public string AttributeValue { get => Get<string>("ATTRIBUTEVALUE"); set => Set("ATTRIBUTEVALUE", value); }

        public int LineNumber { get => Get<int>("LINENUMBER"); set => Set("LINENUMBER", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DimPlanAtt(sqlConnect).Delete(Where("NAME", name));
    }
}

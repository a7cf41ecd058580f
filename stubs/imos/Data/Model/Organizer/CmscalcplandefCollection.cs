// Stand-in for imos.Data.Model.Organizer.CmscalcplandefCollection: the rows of table CMSCALCPLANDEF.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmscalcplandefCollection : ImosCollection<ICmscalcplandef>
    {
        public CmscalcplandefCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Cmscalcplandef(c)) { }

        public static int DeleteCmscalcplandefByWorkPlan(ISQLConnect sqlConnect, int workPlanId) => new CmscalcplandefCollection(sqlConnect).DeleteAll(Where("WORKPLANID", workPlanId));
    }
}

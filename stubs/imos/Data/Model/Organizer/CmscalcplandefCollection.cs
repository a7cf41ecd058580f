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

        /// <summary>The usages of the work plan.</summary>
        public static ObservableCollection<ICmscalcplandef> GetCmscalcplandefByWorkPlan(ISQLConnect sqlConnect, int workPlanId) => new CmscalcplandefCollection(sqlConnect).GetimosDataCollection(Where("WORKPLANID", workPlanId));

        /// <summary>Stores each usage under the work plan; the number stored.</summary>
        public static int InsertCmscalcplandef(ISQLConnect sqlConnect, int workPlanId, IEnumerable<ICmscalcplandef> usages)
        {
            int count = 0;
            foreach (ICmscalcplandef usage in usages ?? new ICmscalcplandef[0])
            {
                usage.WorkPlanID = workPlanId;
                if (usage.Insert() > 0)
                    count++;
            }
            return count;
        }
    }
}

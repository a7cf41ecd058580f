// Stand-in for imos.Data.Model.Organizer.WorkplanCollection: the steps of the work plans (table WORKPLAN: WORKPLAN_ID, WORKSTEP_ID, SEQUENCE).
using System.Collections.Generic;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public static class WorkplanCollection
    {
        private static ImosTable Table => ImosTableStore.Table("WORKPLAN");

        /// <summary>Deletes the step rows of the work plan; the number deleted.</summary>
        public static int DeleteFromWorkPlan(ISQLConnect sqlConnect, int workplanId)
        {
            return Table.Delete(ImosDataBase.Where("WORKPLAN_ID", workplanId));
        }

        /// <summary>Deletes the rows that use the work step in any plan; the number deleted.</summary>
        public static int DeleteFromWorkStep(ISQLConnect sqlConnect, int workstepId)
        {
            return Table.Delete(ImosDataBase.Where("WORKSTEP_ID", workstepId));
        }

        /// <summary>Adds a row per step (Index the work step ID) in their order, SEQUENCE counting from 1; the number added.</summary>
        public static int InsertFromWorkPlan(ISQLConnect sqlConnect, int workplanId, IEnumerable<DataListElement> steps)
        {
            int sequence = 0;
            foreach (DataListElement step in steps ?? new DataListElement[0])
                Table.AddRow("WORKPLAN_ID", workplanId, "WORKSTEP_ID", step.Index, "SEQUENCE", ++sequence);
            return sequence;
        }
    }
}

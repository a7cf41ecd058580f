// Stand-in for imos.Data.Model.Organizer.WorkplanCollection: the steps of the work plans (table WORKPLAN: WORKPLAN_ID, WORKSTEP_ID, SEQUENCE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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

        /// <summary>The steps of the work plan in SEQUENCE order: Index the work step ID, Name the step's name (table WORKSTEP).</summary>
        public static ObservableCollection<DataListElement> GetFromWorkPlan(ISQLConnect sqlConnect, int workplanId)
        {
            var steps = new ObservableCollection<DataListElement>();
            foreach (var row in Table.Select(ImosDataBase.Where("WORKPLAN_ID", workplanId)).OrderBy(r => Convert.ToInt32(r["SEQUENCE"])))
            {
                var step = new Workstep(sqlConnect);
                int id = Convert.ToInt32(row["WORKSTEP_ID"]);
                step.Read(ImosDataBase.Where("ID", id));
                steps.Add(new DataListElement() { Index = id, Name = step.Name });
            }
            return steps;
        }
    }
}

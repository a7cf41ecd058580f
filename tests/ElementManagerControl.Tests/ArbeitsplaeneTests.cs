/*
 * Checks that deleting a work plan through ArbeitsplaenePropertyGridViewModel removes its
 * WORKPLANDEF row, its WORKPLAN step rows and the CMSCALCPLANDEF rows that point to it, and that
 * it leaves a second plan whole. The rows live in ImosTableStore, reached through static calls, so
 * it is cleared before the test and again in finally, and no other test sees these rows.
 */
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Organizer;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class ArbeitsplaeneTests
    {
        /// <summary>
        /// Builds a filter that matches rows whose column named by ID equals Value.
        /// </summary>
        private static WhereTemplate Where(string column, object value) => new WhereTemplate { ID = column, Value = value };

        [Fact]
        public void DeleteData_RemovesThePlanWithItsStepsAndUsages_AndKeepsTheOthers()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("WORKPLANDEF").AddRow("ID", 1, "NAME", "P1").AddRow("ID", 2, "NAME", "P2");
                // Both plans use work step 5, so the delete must go by WORKPLAN_ID 1 and not by
                // the step, or plan 2 would lose its step.
                ImosTableStore.Table("WORKPLAN").AddRow("WORKPLAN_ID", 1, "WORKSTEP_ID", 5, "SEQUENCE", 1).AddRow("WORKPLAN_ID", 2, "WORKSTEP_ID", 5, "SEQUENCE", 1);
                // These rows refer to a plan through WORKPLANID: A1 to plan 1, A2 to plan 2.
                ImosTableStore.Table("CMSCALCPLANDEF").AddRow("NAME", "A1", "WORKPLANID", 1).AddRow("NAME", "A2", "WORKPLANID", 2);
                // The plan is loaded from the table row NAME = P1, so the view model works on plan
                // 1 as it is stored.
                var plan = new Workplandef(null);
                plan.Read(Where("NAME", "P1"));

                new ArbeitsplaenePropertyGridViewModel { Workplan = plan }.DeleteData();

                // Single throws unless exactly one row is left, so each line checks at once that
                // plan 1's row is gone and plan 2's row stays.
                Assert.Equal("P2", ImosTableStore.Table("WORKPLANDEF").Select().Single()["NAME"]);
                Assert.Equal(2, ImosTableStore.Table("WORKPLAN").Select().Single()["WORKPLAN_ID"]);
                Assert.Equal("A2", ImosTableStore.Table("CMSCALCPLANDEF").Select().Single()["NAME"]);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

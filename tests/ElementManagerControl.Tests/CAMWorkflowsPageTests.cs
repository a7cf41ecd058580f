/*
 * Checks the cascading delete of a CAM workflow. DeleteAll must remove the CAMDLWORKFLOW row and
 * the rows keyed by that workflow in the step, position, operation and output tables. It must also
 * remove the CONDITIONS rows that the workflow's positions reach through CONDITIONID. Workflow W2
 * and its condition must stay.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class CAMWorkflowsPageTests
    {
        [Fact]
        public void DeleteAll_RemovesTheWorkflowWithItsRowsAndConditions_AndKeepsTheOthers()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("CAMDLWORKFLOW").AddRow("NAME", "W1").AddRow("NAME", "W2");
                ImosTableStore.Table("CAMDLWORKFLOWSTEP").AddRow("WORKFLOW", "W1", "STEP", 1).AddRow("WORKFLOW", "W2", "STEP", 1);
                // Positions point to conditions by CONDITIONID: 7 belongs to W1 and 8 to W2, so
                // deleting W1 must remove condition 7 only.
                ImosTableStore.Table("CAMDLWORKFLOWPOSITION").AddRow("WORKFLOW", "W1", "STEP", 1, "POSITION", 1, "CONDITIONID", 7)
                    .AddRow("WORKFLOW", "W2", "STEP", 1, "POSITION", 1, "CONDITIONID", 8);
                // Only W1 has operation and output rows; they show that the delete reaches these
                // tables too.
                ImosTableStore.Table("CAMDLWORKFLOWOPERATION").AddRow("WORKFLOW", "W1", "STEP", 1, "POSITION", 1, "SEQUENCENUM", 1);
                ImosTableStore.Table("CAMDLWORKFLOWOUTPUTATTR").AddRow("WORKFLOW", "W1", "STEP", 1, "ATTRIBUTE", "FORMAT");
                ImosTableStore.Table("CONDITIONS").AddRow("CONDITIONID", 7).AddRow("CONDITIONID", 8);

                new CAMWorkflowsPropertyGridViewModel().DeleteAll("W1");

                Assert.Empty(ImosTableStore.Table("CAMDLWORKFLOW").Select(new WhereTemplate { ID = "NAME", Value = "W1" }));
                // Each child table is searched by its WORKFLOW column, so no row of W1 may be left
                // in any of them.
                foreach (string table in new[] { "CAMDLWORKFLOWSTEP", "CAMDLWORKFLOWPOSITION", "CAMDLWORKFLOWOPERATION", "CAMDLWORKFLOWOUTPUTATTR" })
                    Assert.Empty(ImosTableStore.Table(table).Select(new WhereTemplate { ID = "WORKFLOW", Value = "W1" }));
                Assert.Empty(ImosTableStore.Table("CONDITIONS").Select(new WhereTemplate { ID = "CONDITIONID", Value = 7 }));

                // W2 must keep its workflow row, its position row and condition 8; its step row is
                // not checked.
                Assert.Single(ImosTableStore.Table("CAMDLWORKFLOW").Select(new WhereTemplate { ID = "NAME", Value = "W2" }));
                Assert.Single(ImosTableStore.Table("CAMDLWORKFLOWPOSITION").Select(new WhereTemplate { ID = "WORKFLOW", Value = "W2" }));
                Assert.Single(ImosTableStore.Table("CONDITIONS").Select(new WhereTemplate { ID = "CONDITIONID", Value = 8 }));
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

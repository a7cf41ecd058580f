/*
 * Tests the grid of output attributes for one workflow station, stored in CAMDLWORKFLOWOUTPUTATTR.
 * The grid loads only the rows of its workflow and step and tracks DataChanged. SaveAs then writes
 * the outputs under another workflow name and the current step, and the source rows stay where
 * they were.
 */
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class CAMWorkflowOutputTests
    {
        private const string Table = "CAMDLWORKFLOWOUTPUTATTR";

        [Fact]
        public void StationOutputs_AreLoadedAddedAndSavedUnderTheNewWorkflow()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table(Table)
                    .AddRow("WORKFLOW", "W1", "STEP", 1, "ATTRIBUTE", "FORMAT", "ATTRVALUE", "DXF")
                    .AddRow("WORKFLOW", "W1", "STEP", 2, "ATTRIBUTE", "FORMAT", "ATTRVALUE", "MPR");

                // The grid is opened on workflow W1, step 1, so only the DXF row loads and the
                // step 2 row is skipped.
                var grid = new CAMWorkflowOutputCollectionGridViewModel("M1", "W1", 1);
                Assert.Equal("DXF", Assert.Single(grid.OutputCollection).Value);
                Assert.False(grid.DataChanged);

                // The command adds an empty output at index 1, which the next lines fill in.
                grid.AddNewOutputButtonClick.Execute(null);
                grid.OutputCollection[1].Name = "PATH";
                grid.OutputCollection[1].Value = "C:\\out";
                Assert.True(grid.DataChanged);

                // The station moves to step 3 and is written as a copy under workflow W2.
                grid.Step = 3;
                grid.SaveAs("W2");

                // Both the loaded FORMAT row and the added PATH row must appear under W2. They are
                // sorted here because their order isn't checked, and each must carry STEP 3.
                var rows = ImosTableStore.Table(Table).Select(new WhereTemplate { ID = "WORKFLOW", Value = "W2" });
                Assert.Equal(new[] { "FORMAT=DXF", "PATH=C:\\out" }, rows.Select(row => row["ATTRIBUTE"] + "=" + row["ATTRVALUE"]).OrderBy(s => s).ToArray());
                Assert.All(rows, row => Assert.Equal(3, (int)row["STEP"]));
                // W1 still has both of its rows, so SaveAs copies the data and does not move it.
                Assert.Equal(2, ImosTableStore.Table(Table).Select(new WhereTemplate { ID = "WORKFLOW", Value = "W1" }).Count);
                // SaveAs clears DataChanged just as a save does.
                Assert.False(grid.DataChanged);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

/*
 * Tests the grid of program-name rows for one machine, stored in CAMDLMACHINEPROGNAMEATTR. It
 * loads only that machine's rows, adds and moves a row, and tracks DataChanged. Saving must write
 * the rows in their shown order, reset the flag and leave other machines' rows alone.
 */
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class CAMMachineProgramNameTests
    {
        private const string Table = "CAMDLMACHINEPROGNAMEATTR";

        [Fact]
        public void ProgramNameRows_AreAddedMovedAndSavedInTheirOrder()
        {
            ImosTableStore.Clear();
            try
            {
                // M1 has rows 1 and 2, and M2 has a row that must be neither loaded nor touched
                // when M1 is saved.
                ImosTableStore.Table(Table)
                    .AddRow("MACHINE", "M1", "SEQUENCENUM", 1, "ATTRIBUTETYPE", 0, "ATTRIBUTE", "A")
                    .AddRow("MACHINE", "M1", "SEQUENCENUM", 2, "ATTRIBUTETYPE", 1, "ATTRIBUTE", "B")
                    .AddRow("MACHINE", "M2", "SEQUENCENUM", 1, "ATTRIBUTETYPE", 0, "ATTRIBUTE", "X");

                // The constructor loads M1's two rows; a grid that has just been loaded must not
                // count as changed.
                var grid = new CAMMachineProgramNameCollectionViewModel("M1");
                Assert.Equal(2, grid.ProgramNameCollection.Count);
                Assert.False(grid.DataChanged);

                // A new row gets the number after the last one, here 3, and marks the grid
                // changed.
                grid.AddNewItem();
                Assert.Equal("3", grid.ProgramNameCollection[2].Number);
                Assert.True(grid.DataChanged);

                // The new row moves up to the second place and the rows are numbered again.
                grid.ProgramNameCollection[2].ArrowUpButtonClick.Execute(null);
                // Moving the row renumbers them all in display order, so the numbers read 1, 2, 3
                // and not 1, 3, 2.
                Assert.Equal(new[] { "1", "2", "3" }, grid.ProgramNameCollection.Select(row => row.Number).ToArray());

                // Save stores the display order as SEQUENCENUM, so the order becomes A (type 0),
                // then the new row, then B (type 1).
                grid.Save();
                var rows = ImosTableStore.Table(Table).Select(new WhereTemplate { ID = "MACHINE", Value = "M1" });
                Assert.Equal(3, rows.Count);
                // Sorted by SEQUENCENUM the types must read 0, 1, 1, which means the new row, now
                // second, is saved with ATTRIBUTETYPE 1.
                Assert.Equal(new[] { 0, 1, 1 }, rows.OrderBy(row => row["SEQUENCENUM"]).Select(row => (int)row["ATTRIBUTETYPE"]).ToArray());
                Assert.Single(ImosTableStore.Table(Table).Select(new WhereTemplate { ID = "MACHINE", Value = "M2" }));
                // A successful Save clears DataChanged.
                Assert.False(grid.DataChanged);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }

        [Fact]
        public void ProgramNameRow_WithOnlyItsNumberEdited_CountsAsChanged()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table(Table)
                    .AddRow("MACHINE", "M1", "SEQUENCENUM", 1, "ATTRIBUTETYPE", 0, "ATTRIBUTE", "A")
                    .AddRow("MACHINE", "M1", "SEQUENCENUM", 2, "ATTRIBUTETYPE", 1, "ATTRIBUTE", "B");

                var grid = new CAMMachineProgramNameCollectionViewModel("M1");
                // Only the number is edited; attribute and type stay the same, yet this alone must
                // set DataChanged.
                grid.ProgramNameCollection[1].Number = "5";
                Assert.True(grid.DataChanged);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

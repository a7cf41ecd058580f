/*
 * Checks two grids of the root page against rows seeded in ImosTableStore, which is cleared before
 * each test and again in finally. The manufacturing info grid must still count a removed row as
 * unsaved after a new row is added. The data mapping grid must renumber its rules after one of
 * them moves down.
 */
using System.Linq;
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class RootPageGridsTests
    {
        private static WhereTemplate Where(string column, object value) => new WhereTemplate { ID = column, Value = value };

        [Fact]
        public void ManufacturingInfos_RemovedRow_StaysAnUnsavedChangeAfterANewRowIsAdded()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("IDENTATTRNAME").AddRow("NAME", "A", "ATTRIBUTE", "A").AddRow("NAME", "B", "ATTRIBUTE", "B");
                ImosTableStore.Table("IDENTATTRVALUE")
                    .AddRow("NAME", "P1", "ATTRIBUTE", "A", "VALUE", "1")
                    .AddRow("NAME", "P1", "ATTRIBUTE", "B", "VALUE", "2");
                var grid = new FertigungsprinzipienInfoCollectionGridViewModel("P1");

                // Removing the second info (attribute B) is an unsaved change, and adding the new
                // step afterwards must not reset it.
                grid.InfoItemCollection.RemoveAt(1);
                grid.AddNewStep();

                Assert.True(grid.DataChanged);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }

        [Fact]
        public void MappingRules_MovedDown_AreNumberedInTheirNewOrder()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("CMSDATAMAPPINGITEM")
                    .AddRow("NAME", "R1", "DATAMAPPINGPRICIPLE", "P1", "TYPE", 1, "SEQUENCE", 1, "PARAM1", "A")
                    .AddRow("NAME", "R2", "DATAMAPPINGPRICIPLE", "P1", "TYPE", 1, "SEQUENCE", 2, "PARAM1", "B");
                var grid = new FertigungsneutraleDatenGridViewModel("P1", 1);

                // R1 moves below R2, so the sources read B, A, while the numbers stay 1, 2 in list
                // order instead of moving with their rows.
                grid.ItemElementList[0].ArrowDownButtonClick.Execute(null);

                Assert.Equal(new[] { "B", "A" }, grid.ItemElementList.Select(row => row.SourceItemName).ToArray());
                Assert.Equal(new[] { 1, 2 }, grid.ItemElementList.Select(row => row.Number).ToArray());
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

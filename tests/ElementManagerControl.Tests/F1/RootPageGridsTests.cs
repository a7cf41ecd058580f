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

                grid.InfoItemCollection.RemoveAt(1);
                grid.AddNewStep();

                Assert.True(grid.DataChanged);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

/*
 * Checks that deleting a drawer by name removes its DR_MAIN row but leaves a GRIFF row that has
 * the same name.
 */
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class DrawersPageTests
    {
        [Fact]
        public void DeleteData_RemovesTheDrawer_AndKeepsAHandleOfTheSameName()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("DR_MAIN").AddRow("NAME", "D1").AddRow("NAME", "D2");
                ImosTableStore.Table("GRIFF").AddRow("NAME", "D1");

                // D1 is deleted. The GRIFF row named D1 must survive, so the delete does not reach
                // the handle table through the shared name.
                Schubkaesten_4_0PropertyGridViewModel.DeleteData(null, "D1", false);

                Assert.Equal("D2", ImosTableStore.Table("DR_MAIN").Select().Single()["NAME"]);
                Assert.Single(ImosTableStore.Table("GRIFF").Select());
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

/*
 * Checks that deleting a dimension-variable bought-in part by name removes all of its EXTRUPAR
 * section rows and their MVKBEARB machining rows, while another part's rows stay. ImosTableStore
 * is cleared before the test and again in finally.
 */
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>Deleting a dimension-variable bought-in part takes its sections and machinings, and no other part's.</summary>
    public class MassvariableKaufteileTests
    {
        [Fact]
        public void Delete_RemovesEverySectionAndMachiningOfThePart()
        {
            ImosTableStore.Clear();
            try
            {
                // Rail gets two sections (CHILDNUM 2 and 1) and Other gets one; the machining row
                // belongs to Rail's section 1.
                ImosTableStore.Table("EXTRUPAR").AddRow("NAME", "Rail", "CHILDNUM", 2);
                ImosTableStore.Table("EXTRUPAR").AddRow("NAME", "Rail", "CHILDNUM", 1);
                ImosTableStore.Table("EXTRUPAR").AddRow("NAME", "Other", "CHILDNUM", 1);
                ImosTableStore.Table("MVKBEARB").AddRow("NAME", "Rail", "CHILDNUM", 1, "NR", 0);

                Massvariable_KaufteilePropertyGridViewModel.DeleteData(null, "Rail", false);
                Assert.Empty(new imos.Data.Model.Bauteile.ExtruparCollection(null).GetimosDataCollection("Rail"));
                Assert.Empty(new imos.Data.Model.Bauteile.MvkbearbCollection(null).GetimosDataCollection("Rail", 1));
                Assert.Single(new imos.Data.Model.Bauteile.ExtruparCollection(null).GetimosDataCollection("Other"));
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

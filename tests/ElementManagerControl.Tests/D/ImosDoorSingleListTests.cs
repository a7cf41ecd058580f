using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The single doors of a door are listed per position, forced to a fixed count, and copied by save as.</summary>
    public class ImosDoorSingleListTests
    {
        [Fact]
        public void FillGrid_WithFixedCount_ListsThatManyDoorsAndSaveAsCopiesThem()
        {
            ImosTableStore.Clear();
            var doors = ImosTableStore.Table("IMOSDOORSINGLE");
            doors.AddRow("NAME", "Slide", "TUERPOS", 0, "NR", 1, "KMS", "Glass");
            doors.AddRow("NAME", "Slide", "TUERPOS", 0, "NR", 2, "KMS", "Wood");
            doors.AddRow("NAME", "Slide", "TUERPOS", 0, "NR", 3, "KMS", "Wood");
            doors.AddRow("NAME", "Slide", "TUERPOS", 1, "NR", 1, "KMS", "Left");
            var list = new ImosDoorSingleListViewModel(new SQLConnect(""), true, 0);

            list.FillGrid("Slide", 0, 2);
            Assert.Equal(new[] { "Glass", "Wood" }, list.SingleDoorsList.Select(d => d.DoorSingle.Kms));

            list.SaveAs("Copy");
            Assert.Equal(2, doors.Select(new WhereTemplate { ID = "NAME", Value = "Copy" }).Count());
            Assert.Single(doors.Select(new WhereTemplate { ID = "NAME", Value = "Slide" }, new WhereTemplate { ID = "TUERPOS", Value = 1 }));
            ImosTableStore.Clear();
        }
    }
}

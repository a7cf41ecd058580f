/*
 * Checks the carrier material grid of a material against CMSRAWMAT rows. Loading shows only the
 * rows that match the material's thickness. A new row copies the material's name, producer,
 * thickness and grain. UpdateH with grain hidden sets every row to the new thickness with no
 * grain.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The carrier materials of a material follow its producer, thickness and grain.</summary>
    public class RawMatListTests
    {
        [Fact]
        public void CarrierMaterials_FollowTheMaterialsThicknessAndGrain()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("CMSRAWMAT").AddRow("ID", System.Guid.NewGuid(), "IMOSMATID", "Oak", "MATID", "Oak", "H", 19f, "L", 2800f, "B", 2070f, "GRAIN", 1);
                ImosTableStore.Table("CMSRAWMAT").AddRow("ID", System.Guid.NewGuid(), "IMOSMATID", "Oak", "MATID", "Oak", "H", 25f, "L", 2800f, "B", 2070f, "GRAIN", 1);
                var material = new Material(null) { Name = "Oak", Thk = 19, Grain = 1, Producer = "Mill" };
                var grid = new RawMatListPropertyGridViewModel(null, material);
                grid.FillPropertyGrid("Oak");
                // Two Oak rows exist, but only the 19 mm row matches Thk = 19, so one row is
                // shown.
                Assert.Single(grid.RowCollection);

                grid.AddNewRawMat();
                var added = grid.RowCollection[1].CmsRawMaterial;
                Assert.Equal(new object[] { "Oak", "Mill", 19f, 1 }, new object[] { added.ImosMatId, ((imos.Data.Model.Organizer.CMSRawMat)added).Producer, added.H, added.Grain });
                Assert.True(grid.DataChanged);

                // With grain hidden, every row's grain is expected to read 0 after UpdateH, even
                // though the material's Grain is still 1.
                grid.IsGrainVisible = false;
                material.Thk = 22;
                grid.UpdateH();
                foreach (var row in grid.RowCollection)
                {
                    Assert.Equal(0, row.GetGrain());
                    Assert.Equal(22f, row.CmsRawMaterial.H);
                }
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

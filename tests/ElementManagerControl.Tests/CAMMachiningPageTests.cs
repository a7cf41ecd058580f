/*
 * Checks that CAMMachiningPropertyGridViewModel.Delete removes the CAMDLMACHINING row of the named
 * principle, M1. The other row, M2, must keep its MACHININGTYPE. ImosTableStore is cleared before
 * and after the test.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class CAMMachiningPageTests
    {
        [Fact]
        public void Delete_RemovesOnlyThatPrinciple()
        {
            ImosTableStore.Clear();
            try
            {
                ImosTableStore.Table("CAMDLMACHINING").AddRow("NAME", "M1", "MACHININGTYPE", "DRILLING").AddRow("NAME", "M2", "MACHININGTYPE", "DRILLING");

                new CAMMachiningPropertyGridViewModel().Delete("M1");

                Assert.Empty(ImosTableStore.Table("CAMDLMACHINING").Select(new WhereTemplate { ID = "NAME", Value = "M1" }));
                var copy = ImosTableStore.Table("CAMDLMACHINING").Select(new WhereTemplate { ID = "NAME", Value = "M2" });
                // Assert.Single returns the one M2 row, and fails if Delete removed that row or
                // left more than one.
                Assert.Equal("DRILLING", Assert.Single(copy)["MACHININGTYPE"]);
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}

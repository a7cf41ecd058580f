/*
 * Checks the conversion between a machining's named orientation and its three angles. For each
 * machining kind, every one of the six named sides converts to angles through that kind's table
 * and back to the same side. The second test covers angles that match no side, the absent UNI
 * entry for drillings, and the side names as strings.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Data.Model.Bauteile;
using Xunit;
using O = ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements.OrientierungTransform.OrientierungType;

namespace ElementManagerControl.Tests
{
    /// <summary>A machining's orientation combo writes three angles from the table of its kind; the angles read back give the chosen side.</summary>
    public class OrientierungTransformTests
    {
        [Theory]
        [InlineData(BearbeitungType.BOHRLOCH)]
        [InlineData(BearbeitungType.LOCHREIHE)]
        [InlineData(BearbeitungType.NUT)]
        [InlineData(BearbeitungType.BEARBEITUNGSGRUPPE)]
        [InlineData(BearbeitungType.RECHTECKTASCHE)]
        [InlineData(BearbeitungType.KREISTASCHE)]
        [InlineData(BearbeitungType.SCHLOSSKASTEN)]
        [InlineData(BearbeitungType.STULP)]
        [InlineData(BearbeitungType.OBJEKT)]
        public void NamedSides_RoundTripThroughTheAngleTable(BearbeitungType kind)
        {
            // UNI is left out of the loop: angles that match no side convert to it, and for a
            // drilling it converts to no angles at all.
            foreach (var side in new[] { O.TOP, O.BOT, O.HXP, O.HXN, O.HYP, O.HYN })
            {
                var angles = OrientierungTransform.ConvertOrienterungIntoXYZ(kind, side);
                Assert.Equal(side, OrientierungTransform.ConvertXYZIntoOrienterung(angles.OrientierungX, angles.OrientierungY, angles.OrientierungZ));
            }
        }

        [Fact]
        public void FreeAngles_AreUni_AndDrillingsHaveNoUniAngles()
        {
            Assert.Equal(O.UNI, OrientierungTransform.ConvertXYZIntoOrienterung(45f, 0f, 0f));
            Assert.Null(OrientierungTransform.ConvertOrienterungIntoXYZ(BearbeitungType.BOHRLOCH, O.UNI));
            Assert.Equal("HXN", OrientierungTransform.GetOrienterungString(O.HXN));
        }
    }
}

using System.Collections.Generic;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using imos.Data.Model.Basisdaten;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The contour pages show relative coordinates scaled to the contour's size and rewrite an element for a new definition type.</summary>
    public class ContourConverterTests
    {
        private static Contelem Elem(string type, string conttype = "", float x = 0, string xg = "A", float point2x = 0)
        {
            return new Contelem(null) { Type = type, Conttype = conttype, Endpointx = x, Endpointxg = xg, Point2x = point2x };
        }

        [Fact]
        public void RelativeCoordinates_AreScaledToTheContourSize()
        {
            // A plain contour: relative values are per mille of the start point's size 700.
            var line = Elem("L", x: 500, xg: "R");
            var plain = new ContourConverterUiVsDb(new List<IContelem> { Elem("S", point2x: 700), line });
            string text = "500";
            plain.ConvertDbToUi(ref text, line, ContourConverterCoordEnum.ENDPOINT_X);
            Assert.Equal("350.00", text);
            plain.ConvertUiToDb(ref text, line, ContourConverterCoordEnum.ENDPOINT_X);
            Assert.Equal("500.00", text);

            // An "A" contour shares out what the absolute steps leave: (700 - 200) / (2 + 8) = 50 per unit.
            var first = Elem("L", x: 2, xg: "R");
            var shared = new ContourConverterUiVsDb(new List<IContelem> { Elem("S", "A", point2x: 700), first, Elem("L", x: 200), Elem("L", x: 8, xg: "R") });
            text = "2";
            shared.ConvertDbToUi(ref text, first, ContourConverterCoordEnum.ENDPOINT_X);
            Assert.Equal("100.00", text);
            shared.ConvertUiToDb(ref text, first, ContourConverterCoordEnum.ENDPOINT_X);
            Assert.Equal("2.00", text);

            // Switching the step to absolute stores its shown size.
            shared.ChangeRelAbs("A", first, ContourConverterCoordEnum.ENDPOINT_X);
            Assert.Equal(100f, first.Endpointx);
        }

        [Fact]
        public void NewDefinitionType_IsDerivedFromTheElementsGeometry()
        {
            // Line (1,1) -> (4,5) as length and angle.
            var line = Elem("L");
            line.Deftype = "E";
            Assert.True(new ContourConverterDefinitionType(line, new ContourConverterDefinitionType.Arc(1, 1, 4, 5, 0), "L").Convert());
            Assert.Equal(5f, line.Lendia, 4);
            Assert.Equal(53.1301f, line.Startangle, 3);

            // A vertical line cannot be given by its X end point: the type becomes "Y".
            line.Deftype = "E";
            new ContourConverterDefinitionType(line, new ContourConverterDefinitionType.Arc(0, 0, 0, 5, 0), "X").Convert();
            Assert.Equal("Y", line.Deftype);
            Assert.Equal(5f, line.Endpointy);

            // Half circle (0,0) -> (10,0), bulge 1, as end point and centre: centre (5,0) relative to the start.
            var arc = Elem("A");
            Assert.True(new ContourConverterDefinitionType(arc, new ContourConverterDefinitionType.Arc(0, 0, 10, 0, 1), "M").Convert());
            Assert.Equal(10f, arc.Endpointx);
            Assert.Equal(5f, arc.Point2x, 4);
            Assert.Equal(0f, arc.Point2y, 4);
            Assert.Equal("L", arc.Point2r);

            // The same type again converts nothing.
            Assert.False(new ContourConverterDefinitionType(arc, new ContourConverterDefinitionType.Arc(0, 0, 10, 0, 1), "M").Convert());
        }
    }
}

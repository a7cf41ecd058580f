using System.Collections.Generic;
using ElementManagerControl.Services.Interactive;
using ElementManagerControl.ViewModel.InteractiveControls;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The linear division preview hands its formula, length and reference points to the painter.</summary>
    public class LinearDivisionTests
    {
        private class FieldLinDiv : ILinDivHandler
        {
            public string Formular { get; set; }

            public double Length { get; set; }
        }

        [Fact]
        public void Preview_DrawsTheFieldsDivision_AndClickedReferencePoints()
        {
            var handler = new InteractiveLinDivHandler(new FieldLinDiv { Formular = "100:1:2", Length = 1200.5 });
            var control = (LinearDivisionControlViewModel)handler.Control1;
            IDictionary<string, string> drawn = control.DrawingViewModel.DrawingModel.GetParameter();

            Assert.Equal("100:1:2", drawn["FORMULAR"]);
            Assert.Equal("1200.5", drawn["LENGTH"]);
            Assert.Equal("O", drawn["REFPOINT.LEFT"]);
            Assert.Equal("C", drawn["REFPOINT.CENTER"]);

            // A click on the left reference point changes the bound points in place (Outside ->
            // Inside) and runs the command, as RefPointsControl does; the picture is redrawn.
            control.RefPoints.Left = RefPointsData.Increase(control.RefPoints.Left);
            control.CommandRefPointsChanged.Execute(control.RefPoints);
            Assert.Equal("I", drawn["REFPOINT.LEFT"]);

            // New points that differ only in the centre (Center -> Outside) are drawn too.
            var refPoints = new RefPointsData(control.RefPoints);
            refPoints.Center = RefPointsData.Increase(refPoints.Center);
            control.RefPoints = refPoints;
            Assert.Equal("O", drawn["REFPOINT.CENTER"]);
            Assert.Equal(RefEnum.Center, RefPointsData.Increase(RefEnum.Inside));
        }
    }
}

using System.Collections.Generic;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Bauteile;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The ICT control's first parameter set takes the stored values; later sets are compared with it.</summary>
    public class IctWpfControlTests
    {
        private static IKeyValuePairs Pair(string key, string value)
        {
            return new KeyValuePairs(null) { XKey = key, XValue = value };
        }

        [Fact]
        public void FirstParameters_TakeTheStoredValues_ThenOnlyRealChangesCount()
        {
            var control = new IctWpfControlViewModel(new byte[0], new List<IKeyValuePairs> { Pair("WIDTH", "600"), Pair("UNKNOWN", "1") });
            int loads = 0;
            control.OnParametersLoad += (s, e) => loads++;

            control.Parameters = new Dictionary<string, string> { { "WIDTH", "500" }, { "DEPTH", "300" } };

            Assert.Equal("600", control.Parameters["WIDTH"]);
            Assert.Equal("300", control.Parameters["DEPTH"]);
            Assert.False(control.Parameters.ContainsKey("UNKNOWN"));
            Assert.Equal(1, loads);

            // The same values as the control first sent are no change ...
            control.Parameters = new Dictionary<string, string> { { "WIDTH", "500" }, { "DEPTH", "300" } };
            Assert.Equal(1, loads);

            // ... a different value is.
            control.Parameters = new Dictionary<string, string> { { "WIDTH", "700" }, { "DEPTH", "300" } };
            Assert.Equal(2, loads);
            Assert.Equal("700", control.Parameters["WIDTH"]);
        }
    }
}

/*
 * Checks how the history-tree handler writes a chosen variable back into a field through the
 * setter delegate it is given.
 */
using ElementManagerControl.Services.HistoryTree;
using WPFFramework.HelperClassen;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>A variable chosen in the history tree goes into the text of a variable field.</summary>
    public class VariableHistoryTreeHandlerTests
    {
        [Fact]
        public void ChosenVariable_ReplacesTheSelectedText()
        {
            string value = null;
            // In "10+20", position 3 with length 2 marks "20". Accepting "Width" therefore
            // replaces it with "$Width", giving "10+$Width".
            var handler = new VariableHistoryTreeHandler(v => value = v, IMOSVARIABLELIST_TYPE.iva_Double, "10+20", 3, 2);

            Assert.True(handler.HistoryTreeAccept("Width"));
            Assert.Equal("10+$Width", value);
        }

        [Fact]
        public void NoVariable_LeavesTheField()
        {
            string value = "unchanged";
            var handler = new VariableHistoryTreeHandler(v => value = v, ImosVarTyp.PXM, "", 0, 0);

            // An empty name is refused, and after cancel the field keeps its old value.
            Assert.False(handler.HistoryTreeAccept(""));
            handler.HistoryTreeCancel();
            Assert.Equal("unchanged", value);
        }
    }
}

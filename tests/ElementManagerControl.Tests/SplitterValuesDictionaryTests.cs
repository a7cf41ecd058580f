/*
 * Checks that splitter values set on one dictionary survive ToXmlString and a second construction
 * from that string. The values are read back through GetSplitterValues, with the settings held in
 * a DictionarySettings registered in ServiceLocator.
 */
using ElementManagerControl.HelperClassen;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class SplitterValuesDictionaryTests
    {
        [Fact]
        public void Values_AreKeptThroughTheSettings()
        {
            var settings = new DictionarySettings();
            ServiceLocator.Add<IApplicationSettings>(settings);
            var saved = new SplitterValuesDictionary(null, settings)
            {
                HierarchySplitContainerWidth = 250.5,
                PinnedStatus = true,
                ContainerView_ContentColumn = "2*",
            };

            new SplitterValuesDictionary(saved.ToXmlString(), settings);
            ISplitterValuesDictionary loaded = SplitterValuesDictionary.GetSplitterValues();

            Assert.NotSame(saved, loaded);
            Assert.Equal(250.5, loaded.HierarchySplitContainerWidth);
            Assert.True(loaded.PinnedStatus);
            Assert.Equal("2*", loaded.ContainerView_ContentColumn);
            // This value was never set, so the test asserts the default of "*" for the tree
            // column.
            Assert.Equal("*", loaded.ContainerView_TreeContentColumn);
            // Removed so that later tests do not resolve these settings.
            ServiceLocator.Remove<IApplicationSettings>();
        }
    }
}

using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.ViewModel;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class BasePropertyGridTests
    {
        /// <summary>A field with a command; disposing a view model lets go of its commands.</summary>
        private class Field : BasePropertyViewModel
        {
            public Field()
            {
                var command = VariableMenuButtonClick;
            }

            public bool Disposed => Commands.Count == 0;
        }

        /// <summary>A page as the pages are written: it rebuilds its fields and destroys the old ones.</summary>
        private class Page : BasePropertyGridViewModel
        {
            public void Rebuild(ObservableCollection<BasePropertyViewModel> properties)
            {
                DestroyProperties();
                Properties = properties;
            }
        }

        [Fact]
        public void Rebuild_DisposesTheOldFields_ButKeepsThoseThePageShowsAgain()
        {
            var kept = new Field();
            var dropped = new Field();
            var page = new Page();
            page.Rebuild(new ObservableCollection<BasePropertyViewModel> { kept, dropped });
            page.IgnoreDestroyProperties.Add(kept);

            page.Rebuild(new ObservableCollection<BasePropertyViewModel> { kept });

            Assert.True(dropped.Disposed);
            Assert.False(kept.Disposed);
            Assert.Same(kept, page.Properties[0]);
        }
    }
}

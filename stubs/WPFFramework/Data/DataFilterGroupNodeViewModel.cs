// Stand-in for WPFFramework.Data.DataFilterGroupNodeViewModel: the framework's group node of a data filter (a group of filter conditions under a parent node), shown as a field of a property-grid group.
using System.Windows;
using WPFFramework.ViewModel;

namespace WPFFramework.Data
{
    public class DataFilterGroupNodeViewModel : BasePropertyViewModel
    {
        private Visibility _isVisible = Visibility.Visible;

        /// <summary>A group node under <paramref name="parent"/> (null: the filter's root).</summary>
        public DataFilterGroupNodeViewModel(DataFilterGroupNodeViewModel parent)
        {
        }

        public new Visibility IsVisible
        {
            get { return _isVisible; }
            set { SetProperty(ref _isVisible, value, () => IsVisible); }
        }
    }
}

using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Empty row that keeps a place in the property grid; it shows nothing and holds no value.
    /// </summary>
    public class EmptyPropertyViewModel : BasePropertyViewModel
    {
        public EmptyPropertyViewModel()
        {
        }
    }
}

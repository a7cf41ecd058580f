using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Row that shows an information text; the text is not edited and not saved.
    /// </summary>
    public class InfoTextBoxPropertyViewModel : BasePropertyViewModel
    {
        private string _value = string.Empty;

        public string Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value, () => Value); }
        }
    }
}

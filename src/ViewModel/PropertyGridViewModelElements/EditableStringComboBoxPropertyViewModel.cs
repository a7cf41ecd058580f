/*
 * A text box property view model that also offers a list of string choices and keeps the cached
 * selection in step with the text value.
 */
using System.Collections.ObjectModel;
using System.Linq;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class EditableStringComboBoxPropertyViewModel : TextBoxPropertyViewModel
    {
        private string _value = string.Empty;

        public ObservableCollection<string> Items { get; set; }
        public string _selectedItem;

        public string SelectedItem
        {
            get
            {
                // With no cached choice, the first entry exactly equal to Value is cached. If
                // nothing matches, null is returned and the search runs again on the next read.
                if (_selectedItem == null)
                {
                    var value2 = Value;
                    var item = Items.FirstOrDefault(i => string.Equals(i, value2));

                    if (item != null)
                    {
                        _selectedItem = item;
                    }
                }
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                OnPropertyChanged(() => SelectedItem);
            }
        }

        public override string Value
        {
            get
            {
                var value = base.Value;
                // Empty or whitespace-only text reads as null, so both "  " and "" report null.
                if (value != null && string.IsNullOrWhiteSpace(value))
                {
                    value = null;
                }
                return value;
            }
            set
            {
                // Null assignments are ignored, so setting null cannot clear the value.
                if (value != null)
                {
                    SetValue(value);
                    OnPropertyChanged(() => Value);
                }
            }
        }
    }
}

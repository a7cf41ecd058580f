/*
 * Grid variant of the editable combo box view model with no behavior of its own; both constructors
 * just forward to the base.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridEditableComboBoxPropertyViewModel : EditableComboBoxPropertyViewModel
    {
        public GridEditableComboBoxPropertyViewModel(IEditableListPolicy policy) : base(policy)
        { }

        public GridEditableComboBoxPropertyViewModel()
            : base()
        {
        }
    }
}

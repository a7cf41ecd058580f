/*
 * Declares an editable combo-box-with-button view model and a grid variant of it. Neither adds
 * members, so all behaviour comes from ComboBoxAndButtonPropertyViewModel, and the grid variant is
 * only a distinct type.
 */
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.Services;
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.MVVMHelper;
using WPFFramework.Behaviors.Constraints;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Grid-specific type with the same behaviour as its base.
    /// </summary>
    public class GridEditableComboBoxAndButtonPropertyViewModel : EditableComboBoxAndButtonPropertyViewModel
    {
        public GridEditableComboBoxAndButtonPropertyViewModel()
            : base()
        {
        }
    }

    public class EditableComboBoxAndButtonPropertyViewModel : ComboBoxAndButtonPropertyViewModel
    {
        public EditableComboBoxAndButtonPropertyViewModel()
            : base()
        {
        }
    }
}

/*
 * Adds no members to ComboBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridComboBoxPropertyViewModel : ComboBoxPropertyViewModel
    {
    }
}

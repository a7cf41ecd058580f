/*
 * Grid variant of RoComboBoxPropertyViewModel, adding no members of its own.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridRoComboBoxPropertyViewModel : RoComboBoxPropertyViewModel
    {
    }
}

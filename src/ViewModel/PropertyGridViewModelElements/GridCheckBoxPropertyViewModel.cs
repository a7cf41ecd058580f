/*
 * Adds no members to CheckBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridCheckBoxPropertyViewModel : CheckBoxPropertyViewModel
    {
    }
}

/*
 * Adds no members to NumTextBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridNumTextBoxPropertyViewModel : NumTextBoxPropertyViewModel
    {
    }
}

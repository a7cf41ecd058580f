/*
 * Adds no members to TextBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridTextBoxPropertyViewModel : TextBoxPropertyViewModel
    {
    }
}

/*
 * Adds no members to CheckTextBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridCheckTextBoxPropertyViewModel : CheckTextBoxPropertyViewModel
    {
    }
}

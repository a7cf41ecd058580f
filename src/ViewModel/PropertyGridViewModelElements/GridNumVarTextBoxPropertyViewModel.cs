/*
 * Adds no members to NumVarTextBoxPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridNumVarTextBoxPropertyViewModel : NumVarTextBoxPropertyViewModel
    {
    }
}

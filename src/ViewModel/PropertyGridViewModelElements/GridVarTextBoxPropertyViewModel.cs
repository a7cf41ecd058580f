/*
 * Declares a subclass of VarTextBoxPropertyViewModel that adds no members of its own.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridVarTextBoxPropertyViewModel : VarTextBoxPropertyViewModel
    {
    }
}

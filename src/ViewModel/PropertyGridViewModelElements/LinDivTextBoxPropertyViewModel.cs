/*
 * Inherits everything from NumVarTextBoxPropertyViewModel and adds no members.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class LinDivTextBoxPropertyViewModel : NumVarTextBoxPropertyViewModel
    {
    }
}

/*
 * Grid variant of the LinDiv text box, adding no members.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridLinDivTextBoxPropertyViewModel : LinDivTextBoxPropertyViewModel
    {
    }
}

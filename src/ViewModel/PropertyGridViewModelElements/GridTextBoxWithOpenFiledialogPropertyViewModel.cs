/*
 * Adds no members to TextBoxWithOpenFiledialogPropertyViewModel; only the type differs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridTextBoxWithOpenFiledialogPropertyViewModel : TextBoxWithOpenFiledialogPropertyViewModel
    {
    }
}

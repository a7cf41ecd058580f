/*
 * Grid variant of the editable favorite combo box that adds no members of its own.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridFavoriteEditableComboBoxPropertyViewModel : FavoriteEditableComboBoxPropertyViewModel
    {
    }
}

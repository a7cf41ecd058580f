/*
 * Grid variant of the favorite multiple combo box, adding no members.
 */
using WPFFramework.Services;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridFavoriteMultipleComboBoxPropertyViewModel : FavoriteMultipleComboBoxPropertyViewModel
    {
    }
}

/*
 * Grid variant of the favorite multiple editable combo box, adding nothing.
 */
using System.Runtime.CompilerServices;
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class GridFavoriteMultipleEditableComboBoxPropertyViewModel : FavoriteMultipleEditableComboBoxPropertyViewModel
	{
	}
}

/*
 * Subclasses FavoriteComboBoxPropertyViewModel without adding or overriding members, so it behaves
 * as its base.
 */
using System.Windows;
using ElementManagerControl.Model;
using Telerik.Windows.Data;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridFavoriteComboBoxPropertyViewModel : FavoriteComboBoxPropertyViewModel
    {
        /// <summary>
        /// Only runs the base class's parameterless constructor.
        /// </summary>
        public GridFavoriteComboBoxPropertyViewModel()
        {
        }
    }
}

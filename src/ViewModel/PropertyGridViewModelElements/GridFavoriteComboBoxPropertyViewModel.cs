using System.Windows;
using WPFFramework.WPF.Controls.HelperClasses;
using ElementManagerControl.Model;
using WPFFramework.WPF.Controls.Dispatcher;
using Telerik.Windows.Data;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Adds no members, so it behaves exactly as FavoriteComboBoxPropertyViewModel; grid layouts
    /// can still target this type separately.
    /// </summary>
    public class GridFavoriteComboBoxPropertyViewModel : FavoriteComboBoxPropertyViewModel
    {
        public GridFavoriteComboBoxPropertyViewModel()
        {
        }
    }
}

/*
 * Combo box and button row for grids that adds no members of its own; its empty constructor only
 * runs the base constructor.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using System.Linq.Expressions;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridComboBoxAndButtonPropertyViewModel : ComboBoxAndButtonPropertyViewModel
    {
        #region construction

        public GridComboBoxAndButtonPropertyViewModel()
        {}

        #endregion construction
    }
}

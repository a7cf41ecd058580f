/*
 * Wraps a ManufactoringImportDataListViewModel in an always-expanded group with no expander
 * buttons. It fills the list once at construction and forwards clear, refill and
 * compare-collection requests to that list. The list receives the SQL connection and workgroup
 * item passed in, and this group keeps the only reference to it.
 */
using System.Collections.Generic;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel;
using WPFFramework.Model.Production;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ManufactoringImportDataListPropertyGridExpanderViewModel : GroupWithUserControlPropertyViewModel
    {
        private ManufactoringImportDataListViewModel _manufactoringlistGrid;

        /// <summary>
        /// The grid is filled with an empty string argument before it becomes the SnapIn. The same
        /// call is repeated by RefillPropertyGrid.
        /// </summary>
        public ManufactoringImportDataListPropertyGridExpanderViewModel(ISQLConnect sqlConnect, CustomManufacturingWorkgroupItem _item)
        {
            ManufactoringImportDataListViewModel grid = new ManufactoringImportDataListViewModel(sqlConnect, _item);

            grid.FillPropertyGrid(string.Empty);
            SnapIn = grid;
            _manufactoringlistGrid = grid;
            this.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
            this.IsExpanded = true;
        }

        /// <summary>
        /// Empties the wrapped list. RefillPropertyGrid fills it again.
        /// </summary>
        public void ClearGrid()
        {
            if (_manufactoringlistGrid != null)
            {
                _manufactoringlistGrid.ClearCollection();
            }
        }

        public void RefillPropertyGrid()
        {
            if (_manufactoringlistGrid != null)
            {
                _manufactoringlistGrid.FillPropertyGrid(string.Empty);
            }
        }

        /// <summary>
        /// Passes the workgroups on to the wrapped list unchanged.
        /// </summary>
        public void FillCompareCollection(IEnumerable<IWorkgroup> _col)
        {
            if (_manufactoringlistGrid != null)
            {
                _manufactoringlistGrid.FillCompareCollection(_col);
            }
        }
    }
}

using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services;
using WPFFramework.ViewModel;
using imos.Data;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    /// <summary>
    /// Text field for a formula. The formula editor offers the functions and variables of the
    /// formula list (FORMULA_ITEMS_LIST): Data 0 marks a function, whose Name is inserted as it is,
    /// Data 1 a variable, which is inserted in brackets; Key is the translated description.
    /// </summary>
    public class FormulaTextBoxPropertyViewModel : NumBasePropertyViewModel
    {
        private ObservableCollection<FormulaItem> _formulaItems;
        private FormulaItem _selectedFormulaItem;

        public FormulaTextBoxPropertyViewModel()
        {
            ConversionType = CONV_TYPE.NONE;
        }

        /// <summary>
        /// Built once from the registered data list; empty when none is registered.
        /// </summary>
        public ObservableCollection<FormulaItem> FormulaItems
        {
            get
            {
                if (_formulaItems == null)
                {
                    IimosDataList dataList;
                    var list = ServiceLocator.TryResolve(out dataList) && dataList != null ? dataList.GetList(IMOSDATALIST_TYPE.FORMULA_ITEMS_LIST) : null;
                    _formulaItems = new ObservableCollection<FormulaItem>(
                        (list ?? new ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>())
                        .Select(item => new FormulaItem(Equals(item.Data, 0), item.Name, item.Key)));
                }
                return _formulaItems;
            }
        }

        public FormulaItem SelectedFormulaItem
        {
            get { return _selectedFormulaItem; }
            set { SetProperty(ref _selectedFormulaItem, value, () => SelectedFormulaItem); }
        }
    }

    /// <summary>
    /// Grid and CAM grid variants that add nothing to their base class.
    /// </summary>
    public class GridFormulaTextBoxPropertyViewModel : FormulaTextBoxPropertyViewModel
    {
    }

    public class CAMGridFormulaTextBoxPropertyViewModel : FormulaTextBoxPropertyViewModel
    {
    }
}

/*
 * Declares a grid variant of the combo box with check box view model; it adds no members, so all
 * behaviour comes from ComboBoxWithCheckBoxPropertyViewModel.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.Behaviors.Constraints;
using WPFFramework.Behaviors.Model;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridComboBoxWithCheckBoxPropertyViewModel : ComboBoxWithCheckBoxPropertyViewModel
    {
        public GridComboBoxWithCheckBoxPropertyViewModel() : base()
        {

        }
    }
}

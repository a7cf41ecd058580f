using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Page of a CAM component: the component is its name and the grid of its parameters.
    /// </summary>
    public class CAMComponentsPropertyGridViewModel : BasePropertyGridViewModel
    {
        private CAMComponentsParamaterCollectionGridViewModel _parameterGrid;

        public override void FillPropertyGrid(string name)
        {
            Image2 = null;
            Name = name;

            _parameterGrid = new CAMComponentsParamaterCollectionGridViewModel(name);
            GroupWithUserControlPropertyViewModel parameterGroup = new GroupWithUserControlPropertyViewModel();
            parameterGroup.Label = Translate(25914, "Parameter");
            parameterGroup.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            parameterGroup.IsExpanded = true;
            parameterGroup.SnapIn = _parameterGrid;
            parameterGroup.OnNewButtonClick += (sender, e) => _parameterGrid.AddNewParameter();

            DestroyProperties();
            Properties = new ObservableCollection<BasePropertyViewModel> { parameterGroup };
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            return ContentBaseItemViewModel.StatusFlags.NONE;
        }

        /// <summary>
        /// The parameters are written again under the component's name.
        /// </summary>
        public bool Save()
        {
            return SaveAs(Name);
        }

        /// <summary>
        /// The grid replaces the parameters stored under the new name by its rows.
        /// </summary>
        public bool SaveAs(string newName)
        {
            if (_parameterGrid == null)
                return false;

            _parameterGrid.SaveAs(newName);
            SetChange(false);
            return true;
        }

        public void DeleteAll(string itemName)
        {
            new CamDlComponentParameterCollection(_sqlConnect, itemName).DeleteParamater(itemName);
        }
    }
}

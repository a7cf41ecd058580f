/*
 * Wraps the program-name collection of one machine in an expandable property group. The
 * constructor creates the collection view model as the group's snap-in, shows only the New
 * expander button and routes its click to AddNewItem on the collection. Save and SaveAs forward to
 * the collection. The group counts as changed when either its base flag or the collection's flag
 * is set.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Empty marker message type for asking the program-name grid to rebind.
    /// </summary>
    public interface ICAMMachineProgramNameGridRebindMessage : IMessage { }
    public class CAMMachineProgramNameGridRebindMessage : ICAMMachineProgramNameGridRebindMessage
    { }
    public class CAMMachineProgramNameCollectionGridViewModel : GroupWithUserControlPropertyViewModel
    {
        CAMMachineProgramNameCollectionViewModel _programNameCollection;
        private string _machineName = string.Empty;

        public CAMMachineProgramNameCollectionGridViewModel(string machineName)
        {
            _machineName = machineName;
            this.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            Label = Translate(2722, "Programmname");
            _programNameCollection = new CAMMachineProgramNameCollectionViewModel(_machineName);
            SnapIn = _programNameCollection;
            OnNewButtonClick += new EventHandler(OnNewButtonClickMethod);
        }

        public void Save()
        {
            if (_programNameCollection != null) _programNameCollection.Save();
        }

        /// <summary>
        /// Forwards the target machine name so the collection stores its rows under it.
        /// </summary>
        public void SaveAs(string machineName)
        {
            if (_programNameCollection != null) _programNameCollection.SaveAs(machineName);
        }

        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();
            if (!dataChanged && _programNameCollection != null)
            {
                dataChanged = _programNameCollection.DataChanged;
            }
            return dataChanged;
        }

        #region ImosSQLTableViewModel
        private void OnNewButtonClickMethod(object sender, EventArgs e)
        {
            if (_programNameCollection != null)
            {
                _programNameCollection.AddNewItem();
            }
        }
        #endregion
    }
}

/*
 * Wraps a nested machine-tool default-settings property grid as one group entry of a parent grid,
 * shown through SnapIn as a user control. The constructor builds the nested view model from the
 * machine name and class. Reload, save and save-as calls pass straight through to it, and its
 * dirty flag feeds into this group's own change state.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class CAMMachineToolDefaultAttrValue : GroupWithUserControlPropertyViewModel
    {


        public CAMMachineToolDefaultAttrValue(string machinName, string machineClass):
            base()
        {

            Label = Translate(20591, "Default-Einstellungen");

            _toolDefaultPropertyGrid = new ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachineToolDefaultPropertyGridViewModel(machinName, machineClass);
            SnapIn = _toolDefaultPropertyGrid;
        }

        public void ReloadMachineToolDefaultProperty(string machineClass)
        {
            if (_toolDefaultPropertyGrid != null)
            {
                _toolDefaultPropertyGrid.ReloadMachineToolDefaultProperty(machineClass);
            }
        }

        public void Save()
        {
            if (_toolDefaultPropertyGrid != null)
            {
                _toolDefaultPropertyGrid.Save();
            }
        }

        public void SaveAs(string machineName)
        {
            if (_toolDefaultPropertyGrid != null)
            {
                _toolDefaultPropertyGrid.SaveAs(machineName);
            }
        }

        /// <summary>
        /// Reports a change if either the base group or the nested grid is dirty. The nested grid
        /// is asked only when the base reports no change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool changed = base.GetDataChanged();
            if (!changed && _toolDefaultPropertyGrid != null)
            {
                changed = this._toolDefaultPropertyGrid.DataChanged;
            }

            return changed;
        }

        ElementManagerControl.ViewModel.PropertyGridViewModel.CAMMachineToolDefaultPropertyGridViewModel _toolDefaultPropertyGrid;
    }
}

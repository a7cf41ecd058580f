/*
 * Abstract base for property grids that tie an entry to a CAM machine class and report whether the
 * dongle licenses cover it. LoadMachineClassList fills the public class list from the database. It
 * keeps only classes with a non-zero license count and preselects a given key.
 * GetMachineLicenseState then compares the license count for a class with the number of machines
 * stored for it. It writes the result into IsLicensed and into a static text row that can show a
 * warning. Derived classes supply the data item and fill the grid.
 */
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Linq;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public abstract class CAMMachineLicensingGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Starts true, so a grid reports licensed until GetMachineLicenseState has run with a
        /// non-empty class.
        /// </summary>
        private bool _isLicensed = true;
        private DataListElement _selectedMachineClass;
        public ObservableCollection<DataListElement> _machineClassList = new ObservableCollection<DataListElement>();
        StaticTextPropertyViewModel _staticText_License;

        public abstract override imos.Data.ImosDataBase GetMainDataBaseItem();

        public abstract override void FillPropertyGrid(string name);

        public CAMMachineLicensingGridViewModel() { }

        public bool IsLicensed
        {
            get { return _isLicensed; }
        }

        public DataListElement SelectedMachineClass
        {
            get { return _selectedMachineClass; }
            set
            {
                _selectedMachineClass = value;
            }
        }

        public StaticTextPropertyViewModel StaticTextLicense
        {
            get { return _staticText_License; }
            set { _staticText_License = value; }
        }
        /// <summary>
        /// Empty class names count as licensed with an empty label. A count of 0 means a missing
        /// license, and counts above 2147483637 skip the machine check. Otherwise the stored
        /// machines are counted: 5 licenses and 3 machines gives "Remaining machine licenses: 2",
        /// while 2 licenses and 3 machines gives the exceeded warning.
        /// </summary>
        public void GetMachineLicenseState(string machineClass, bool _update)
        {
            string licenseInfo = "";
            if (string.IsNullOrEmpty(machineClass))
            {
                _isLicensed = true;
            }
            else
            {
                int licensesNo = DongleHelperClass.GetPxmMachClassLicense(machineClass);
                if (licensesNo == 0)
                {
                    licenseInfo = Translate(10750, "WARNING! CONFIGURATION IS INVALID: missing machine license");
                    _isLicensed = false;
                }
                else if (licensesNo > 2147483637) // NO LIMIT
                {
                    _isLicensed = true;
                }
                else if (licensesNo > 0)
                {
                    var mchList = new CamDlMachineCollection(_sqlConnect).GetMachineNameList(machineClass);
                    if (mchList != null && mchList.Count() > licensesNo)
                    {
                        licenseInfo = Translate(10751, "WARNING! CONFIGURATION IS INVALID: number of machine licenses is exceeded");
                        _isLicensed = false;
                    }
                    else
                    {
                        licenseInfo = Translate(10752, "Remaining machine licenses:");
                        licenseInfo = licenseInfo + " " + (licensesNo - mchList.Count()).ToString(); ;
                        _isLicensed = true;
                    }
                }
            }
            // With _update false a fresh text row is created; with true the existing row is reused
            // and, if there is none, the label is not written.
            if (!_update)
                StaticTextLicense = new StaticTextPropertyViewModel();
            if (StaticTextLicense != null)
            {
                StaticTextLicense.Label = licenseInfo;
                if (!IsLicensed)
                    StaticTextLicense.IsWarning = true;
                else
                    StaticTextLicense.IsWarning = false;
            }

        }
        public void LoadMachineClassList(string _machineclassSelect)
        {
            var machineClasses = new CamDlMachineClassCollection(_sqlConnect).GetimosDataCollection();
            _machineClassList.Clear();
            DataListElement entry = null;
            foreach (var machineClass in machineClasses)
            {
                // Classes without any license are left out of the selectable list.
                if (DongleHelperClass.GetPxmMachClassLicense(machineClass.MachineClass) == 0)
                    continue;
                entry = new DataListElement();
                entry.Key = machineClass.MachineClass;
                entry.Name = Translate(machineClass.MsgNum, machineClass.MachineClass);
                _machineClassList.Add(entry);

                // Matching is case-sensitive; if no key matches, the earlier selection stays in
                // place.
                if (!string.IsNullOrWhiteSpace(_machineclassSelect))
                {
                    if (string.Compare(entry.Key, _machineclassSelect) == 0)
                    {
                        _selectedMachineClass = entry;
                    }
                }
            }
        }
    }
}

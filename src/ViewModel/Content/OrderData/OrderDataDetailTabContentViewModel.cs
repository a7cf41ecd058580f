/*
 * Manages an order data dialog whose three tabs each show a child view model: save options, order
 * details and address. The constructor turns two settings strings of "key;bool|" pairs into
 * dictionaries. FillContent reads the current state from any existing children, disposes them, and
 * builds new ones seeded with that state and the given order. SelectedTab enables the receiver of
 * the active tab's child and disables the one it leaves. The save, change-check and getter methods
 * delegate to the children and fall back to cached fields when a child is absent; the constructor,
 * FillContent and the save and change methods catch and log exceptions instead of throwing them.
 */
using ElementManagerControl.Services.Message;
using imos.Base;
using imos.Data;
using imos.MVVMHelper;
using imos.Data.Model.Auftragsdaten;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    public class OrderDataDetailTabContentViewModel : ViewModelBaseDisposable
    {
        #region MembersZone

        private IMessageBroker _messageBroker;
        protected ISQLConnect _sqlConnect;

        private string _settingsOrder = string.Empty;
        private string _settingsAdress = string.Empty;
        /// <summary>
        /// Order tab control settings. They start as the parsed constructor string, are refreshed
        /// from the order child before it is disposed or serialized, and are reapplied to each new
        /// order child in FillContent.
        /// </summary>
        private Dictionary<string, bool> valuedic_order;
        /// <summary>
        /// Address tab counterpart of valuedic_order, kept in the same way against the address
        /// child.
        /// </summary>
        private Dictionary<string, bool> valuedic_adress;

        private OrderDataSaveOptionsTabContentViewModel _saveOptionsVM;
        private OrderDataProadminTabContentViewModel _proadminVM;
        private OrderDataAdressTabContentViewModel _adressVM;

        /// <summary>
        /// The order last passed to FillContent. The address child is built from it, and the order
        /// child from its Type and Id.
        /// </summary>
        private imos.Data.Model.Auftragsdaten.Proadmin _currentorder;

        /// <summary>
        /// These cached save values outlive the save options child across FillContent calls. The
        /// Get* methods return them only when no save options child exists.
        /// </summary>
        private string _currentSaveDocManPrinciple = string.Empty;
        private string _currentSaveOrderName = string.Empty;
        private string _currentSaveBarcodeName = string.Empty;
        private uint currentSaveOptions;

        private int dlgMode;
        /// <summary>
        /// Tab index as used throughout this class: 0 is save options, 1 is order details, 2 is
        /// address.
        /// </summary>
        private int selectedTab;
        #endregion

        #region PropertiesZone

        /// <summary>
        /// Gets the SnapInSaveInfoView
        /// </summary>
        public ViewModelBase SnapInSaveInfoView { get; set; }

        /// <summary>
        /// Gets the SnapInProadminView
        /// </summary>
        public ViewModelBase SnapInProadminView { get; set; }

        /// <summary>
        /// Gets the SnapInAdressView
        /// </summary>
        public ViewModelBase SnapInAdressView { get; set; }


        private Visibility _isSaveTabvisible;
        public Visibility IsSaveTabVisible
        {
            get
            {
                return _isSaveTabvisible;
            }
            set
            {
                _isSaveTabvisible = value;
                OnPropertyChanged(() => IsSaveTabVisible);
            }
        }

        /// <summary>
        /// Set to Visible by the constructor; nothing else in this class changes it.
        /// </summary>
        private Visibility isPicEnabled;
        public Visibility IsShowPicEnabled
        {
            get
            {
                return isPicEnabled;
            }
            set
            {
                isPicEnabled = value;
                OnPropertyChanged(() => IsShowPicEnabled);
            }
        }
        #endregion

        #region FunctionZone
        /// <summary>
        /// Only stores the mode and the settings; no child view models exist until FillContent is
        /// called, so the Get* methods return the constructor-time values until then.
        /// </summary>
        public OrderDataDetailTabContentViewModel(int iMode, string _orderSettings, string _adressSettings)
        {
            try
            {
                dlgMode = iMode;

                // Messenger and Data
                ServiceLocator.TryResolve(out _messageBroker);
                ServiceLocator.TryResolve(out _sqlConnect);
                IsShowPicEnabled = Visibility.Visible;

                _settingsOrder = _orderSettings;
                _settingsAdress = _adressSettings;

                // Mode 1 opens on the save tab and shows it. Any other mode hides the save tab and
                // opens on the order tab.
                if (iMode == 1)
                {
                    selectedTab = 0;
                    IsSaveTabVisible = Visibility.Visible;
                }
                else
                {
                    selectedTab = 1;
                    IsSaveTabVisible = Visibility.Collapsed;
                }

                // GetDictFromValue returns an empty dictionary for null or malformed input; the
                // null check keeps the field non-null in any case.
                valuedic_adress = GetDictFromValue(_settingsAdress);
                if (valuedic_adress == null)
                    valuedic_adress = new Dictionary<string, bool>();

                valuedic_order = GetDictFromValue(_settingsOrder);
                if (valuedic_order == null)
                    valuedic_order = new Dictionary<string, bool>();
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel() Error:" + exp.ToString());
            }
        }


        /// <summary>
        /// Initialize this instance.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Deinitialize this instance.
        /// </summary>
        protected override void Deinitialize()
        {

            // Control settings are not read back here. Callers that need them persisted must call
            // GetOrderSettings and GetAdressSettings before teardown.
            if (_proadminVM != null)
            {
                _proadminVM.DisableReceiver();
                _proadminVM.Dispose();
            }
            if (_adressVM != null)
            {
                _adressVM.DisableReceiver();
                _adressVM.Dispose();
            }
            if (_saveOptionsVM != null)
            {
                _saveOptionsVM.DisableReceiver();
                _saveOptionsVM.Dispose();
            }
            base.Deinitialize();
        }

        /// <summary>
        /// Rebuilds all three children for a new order. Values the user set in the previous
        /// children take priority over the matching parameters, so the tabs keep their edits across
        /// a refill.
        /// </summary>
        public void FillContent(Proadmin _order, bool _bOrderIsLocked, uint saveOptions, string strDocManPrinciple, string strBarcodePrinciple, string strGlobalRangeOrdername)
        {
            try
            {
                currentSaveOptions = saveOptions;
                _currentorder = _order;

                if (_proadminVM != null)
                {
                    // Settings are read before Dispose so that the user's checkbox choices carry
                    // over into the new order child created below.
                    valuedic_order = _proadminVM.GetControlSettings();
                    _proadminVM.DisableReceiver();
                    _proadminVM.Dispose();
                }
                if (_adressVM != null)
                {
                    valuedic_adress = _adressVM.GetControlSettings();
                    _adressVM.DisableReceiver();
                    _adressVM.Dispose();
                }
                if (_saveOptionsVM != null)
                {
                    // These may come back empty. In that case the parameters fill them in after
                    // this block.
                    _currentSaveDocManPrinciple = _saveOptionsVM.GetSaveDocManPrinciple();
                    currentSaveOptions = _saveOptionsVM.GetSaveOptions();
                    _currentSaveBarcodeName = _saveOptionsVM.GetSaveBarcodePrinciple();
                    _saveOptionsVM.DisableReceiver();
                    _saveOptionsVM.Dispose();
                }

                // When a global range order name is given, that name is used as is and the save
                // options child is told not to add a suffix.
                bool suffixon = true;
                if(string.IsNullOrEmpty(strGlobalRangeOrdername))
                {
                    _currentSaveOrderName = _currentorder.Name;
                }
                else
                {
                    suffixon = false;
                    _currentSaveOrderName = strGlobalRangeOrdername;
                }

                // Example: on the first call there is no old child, so the field is empty and
                // takes strDocManPrinciple. On a later call, a non-empty value from the old child
                // stays and the parameter is ignored.
                if (string.IsNullOrEmpty(_currentSaveDocManPrinciple))
                    _currentSaveDocManPrinciple = strDocManPrinciple;
                if(string.IsNullOrEmpty(_currentSaveBarcodeName))
                    _currentSaveBarcodeName = strBarcodePrinciple;

                if (_currentorder != null)
                {
                    _saveOptionsVM = new OrderDataSaveOptionsTabContentViewModel(_currentSaveOrderName, currentSaveOptions, _currentSaveDocManPrinciple, _currentSaveBarcodeName, suffixon);
                    // Only the content of the selected tab keeps its receiver enabled, so a refill
                    // matches the tab the user is on (save box: 1 means disabled order
                    // controls).
                    if (selectedTab != 0)
                        _saveOptionsVM.DisableReceiver();
                    // The SnapIn properties are plain auto-properties, so the change has to be
                    // raised by hand for the view to swap in the new child.
                    SnapInSaveInfoView = _saveOptionsVM;
                    OnPropertyChanged(() => SnapInSaveInfoView);

                    // The order child gets the save order name, which can be the global range name
                    // rather than the order's own Name.
                    _proadminVM = new OrderDataProadminTabContentViewModel(_currentSaveOrderName, _currentorder.Type, _currentorder.Id, _bOrderIsLocked);
                    if (selectedTab != 1)
                        _proadminVM.DisableReceiver(); // bei Savebox 1=disabled controls
                    if (valuedic_order != null)
                    {
                        // This reapplies the captured or constructor settings, so a refill keeps
                        // the previous choices.
                        _proadminVM.SetControlSettings(valuedic_order);
                    }
                    SnapInProadminView = _proadminVM;
                    OnPropertyChanged(() => SnapInProadminView);

                    _adressVM = new OrderDataAdressTabContentViewModel(_currentorder, _bOrderIsLocked);
                    // The address tab starts disabled unless it is the selected tab; SelectedTab
                    // enables it when the user switches to tab 2.
                    if (selectedTab != 2)
                        _adressVM.DisableReceiver();
                    if (valuedic_adress != null)
                    {
                        _adressVM.SetControlSettings(valuedic_adress);
                    }
                    SnapInAdressView = _adressVM;
                    OnPropertyChanged(() => SnapInAdressView);
                }
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel FillContent Error:" + exp.ToString());
            }
        }

        /// <summary>
        /// Asks the order child first. The address child is only queried if the order child reports
        /// no change. If an exception occurs, the value found so far is returned, which is false if
        /// the order child threw.
        /// </summary>
        public Boolean GetDataChange()
        {
            bool retVal = false;
            try
            {
                if (_proadminVM != null)
                    retVal = _proadminVM.GetDataChange();

                if(!retVal && _adressVM != null)
                    retVal = _adressVM.GetDataChange();
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel.GetDataChange() Error:" + exp.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Saves the order tab first and then the address tab. An exception in the first skips the
        /// second; it is logged and false is returned, so the caller knows the data was not saved.
        /// </summary>
        public bool SaveContent()
        {
            bool retVal = true;
            try
            {
                if (_proadminVM != null)
                {
                    _proadminVM.SaveContent();
                }
                if (_adressVM != null)
                {
                    _adressVM.SaveContent();
                }
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel.SaveContent Error:" + exp.ToString());
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Only the order tab takes part; the address copy goes through SaveAsAdressContent. An
        /// exception is logged and false is returned.
        /// </summary>
        public bool SaveAsContent(string _currentSaveOrderName, int newTreeID, int iMenge)
        {
            bool retVal = true;
            try
            {
                if (_proadminVM != null)
                {
                    // This parameter shadows the field of the same name, so the cached save order
                    // name is not changed by a save-as.
                    _proadminVM.SaveAsContent(_currentSaveOrderName, newTreeID, iMenge);
                }
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel.SaveAsContent Error:" + exp.ToString());
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Copies only the address tab, under the new order name and id. An exception is logged and
        /// returns false; with no address child the result is true.
        /// </summary>
        public bool SaveAsAdressContent(string newOrdername, int newOrderID)
        {
            bool retVal = true;
            try
            {
                if (_adressVM != null)
                {
                    _adressVM.SaveAsContent(newOrdername, newOrderID);
                }
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel.SaveAsAdressContent Error:" + exp.ToString());
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The live value from the save options child takes priority. The cached field is returned
        /// only when no save options child exists yet.
        /// </summary>
        public uint GetSaveOptions()
        {
            uint saveOption = currentSaveOptions;
            if (_saveOptionsVM != null)
            {
                saveOption = _saveOptionsVM.GetSaveOptions();
            }
            return saveOption;
        }

        public string GetSaveDocManPrinciple()
        {
            String sDocManPrinciple = _currentSaveDocManPrinciple;
            if (_saveOptionsVM != null)
            {
                sDocManPrinciple = _saveOptionsVM.GetSaveDocManPrinciple();
            }
            return sDocManPrinciple;
        }

        public string GetSaveBarcodePrinciple()
        {
            String sBarcodePrinciple = _currentSaveBarcodeName;
            if (_saveOptionsVM != null)
            {
                sBarcodePrinciple = _saveOptionsVM.GetSaveBarcodePrinciple();
            }
            return sBarcodePrinciple;
        }

        /// <summary>
        /// Falls back to the name chosen in FillContent: the global range name if one was given,
        /// otherwise the order's Name.
        /// </summary>
        public string GetSaveOrderName()
        {
            String _SaveOrderName = _currentSaveOrderName;
            if (_saveOptionsVM != null)
            {
                _SaveOrderName = _saveOptionsVM.GetSaveOrderName();
            }
            return _SaveOrderName;
        }

        /// <summary>
        /// Serializes the order settings as the format GetDictFromValue reads. Example: {A:true,
        /// B:false} becomes "A;True|B;False|". The trailing '|' gives an empty segment that the
        /// parser skips. With no entries the result is an empty string.
        /// </summary>
        public string GetOrderSettings()
        {
            string settingvalue = string.Empty;
            if (_proadminVM != null)
            {
                // Refreshing the cached dictionary here means the string also reflects the user's
                // latest edits.
                valuedic_order = _proadminVM.GetControlSettings();
            }
            if (valuedic_order != null)
            {
                string strValues = string.Empty;
                foreach (var settingsvalue in valuedic_order)
                {
                    strValues += settingsvalue.Key + ";" + settingsvalue.Value.ToString() + "|";
                }
                settingvalue = strValues;
            }
            return settingvalue;
        }

        /// <summary>
        /// Same serialization as GetOrderSettings, applied to the address tab settings.
        /// </summary>
        public string GetAdressSettings()
        {
            string settingvalue = string.Empty;
            if (_adressVM != null)
            {
                valuedic_adress = _adressVM.GetControlSettings();
            }
            if (valuedic_adress != null)
            {
                string strValues = string.Empty;
                foreach (var settingsvalue in valuedic_adress)
                {
                    strValues += settingsvalue.Key + ";" + settingsvalue.Value.ToString() + "|";
                }
                settingvalue = strValues;
            }
            return settingvalue;
        }

        /// <summary>
        /// Applies only to the order child and does not update valuedic_order. A null dictionary,
        /// or a call before FillContent, does nothing.
        /// </summary>
        public void SetControlSettings(Dictionary<string, bool> _settings)
        {
            if (_proadminVM != null)
            {
                if (_settings != null)
                    _proadminVM.SetControlSettings(_settings);
            }
        }

        /// <summary>
        /// Returns null when no order child exists. GetOrderSettings instead falls back to the
        /// cached dictionary.
        /// </summary>
        public Dictionary<string, bool> GetControlSettings()
        {
            Dictionary<string, bool> _settings = null;
            if (_proadminVM != null)
                _settings = _proadminVM.GetControlSettings();

            return _settings;
        }

        /// <summary>
        /// At most one child is enabled at a time: the one for the selected tab.
        /// </summary>
        public int SelectedTab
        {
            get
            {
                return selectedTab;
            }
            set
            {
                // Disabling the old tab runs before enabling the new one. Setting the same tab
                // again therefore leaves its child enabled, and a value outside 0 to 2 leaves
                // every child disabled.
                int oldTabValue = selectedTab;
                selectedTab = value;

                //Aktive Registerkarte uncheck Content Savemode
                if (oldTabValue == 0 && _saveOptionsVM != null)
                    _saveOptionsVM.DisableReceiver();
                if (oldTabValue == 1 && _proadminVM != null)
                    _proadminVM.DisableReceiver();
                if (oldTabValue == 2 && _adressVM != null)
                    _adressVM.DisableReceiver();
                //Neue Registerkarte activ check Content Edit
                if (value == 0 && _saveOptionsVM != null)
                    _saveOptionsVM.EnableReceiver();
                if (value == 1 && _proadminVM != null)
                    _proadminVM.EnableReceiver();
                if (value == 2 && _adressVM != null)
                    _adressVM.EnableReceiver();
                OnPropertyChanged(() => SelectedTab);
            }
        }

        /// <summary>
        /// The command is created on first access and then reused, so the view always binds to the
        /// same instance.
        /// </summary>
        private RelayCommand newpicCommand;
        public RelayCommand CommandPicVisibility
        {
            get
            {
                if (newpicCommand == null){
                    newpicCommand = new RelayCommand((obj) => PicvisibilityCommandMethod(obj));
                    }
                
                return newpicCommand;
            }
        }

        /// <summary>
        /// Sends a new UpdatePicContent message through the broker resolved in the constructor; the
        /// command parameter is not used.
        /// </summary>
        private void PicvisibilityCommandMethod(object obj)
        {
            IUpdatePicContent updateMessage = new UpdatePicContent();
            _messageBroker.TryReceive<IUpdatePicContent>(updateMessage);
        }

        /// <summary>
        /// Parses "key;value|key;value|" into a dictionary. Example: "A;True|B;1|C|" splits on '|'
        /// into "A;True", "B;1", "C" and "". "C" and "" do not give exactly two parts, so they are
        /// skipped, and the result is A=true, B=true.
        /// </summary>
        public Dictionary<string, bool> GetDictFromValue(string _input)
        {
            Dictionary<string, bool> dic_return = new Dictionary<string, bool>();
            try
            {
                if (_input != null)
                {
                    string[] sKeyValue = _input.Split('|');
                    string[] delimiterChars = { ";" };
                    for (int i = 0; i < sKeyValue.Length; i++)
                    {
                        // RemoveEmptyEntries makes "A;;True" parse as A=true. "A;True;x" gives
                        // three parts and is skipped.
                        string[] sValue = sKeyValue[i].Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        if (sValue.Length == 2)
                        {
                            if (!string.IsNullOrEmpty(sValue[0]) && !string.IsNullOrEmpty(sValue[0]))
                            {
                                string key = sValue[0];
                                bool value = GetBoolValue(sValue[1]);
                                // A repeated key makes Add throw. The catch logs it, and the
                                // entries added before the duplicate are returned.
                                dic_return.Add(key, value);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                imosLogging.Log(CoderE.C2019, SeverityE.Fatal, "OrderDataDetailTabContentViewModel.GetDictFromValue Error:" + exp.ToString());
            }

            return dic_return;
        }

        /// <summary>
        /// Accepts "true" or "false" in any case through bool.TryParse, and otherwise any integer,
        /// where 0 is false and any other number is true (for example "2" or "-1"). Non-numeric
        /// text such as "yes" and numbers too large for Int32 throw inside the try and yield false,
        /// as do null and empty input.
        /// </summary>
        public bool GetBoolValue(string featureKeyValue)
        {
            if (!string.IsNullOrEmpty(featureKeyValue))
            {
                try
                {
                    bool returnvalue;
                    if (bool.TryParse(featureKeyValue, out returnvalue))
                        return returnvalue;
                    else
                        return Convert.ToBoolean(Convert.ToInt32(featureKeyValue));
                }
                catch
                {
                    return false; //If result is not a boolean then false;
                }
            }
            return false; //If result is not a boolean then false;
        }
        #endregion
    }
}

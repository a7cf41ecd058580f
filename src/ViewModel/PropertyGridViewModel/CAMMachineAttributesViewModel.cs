/*
 * Wraps a CAM machine attribute list in a property grid group. The constructor builds the list for
 * a machine name and class, fills it, shows only the checked properties and exposes the list as
 * SnapIn. ReloadMachineAttributes swaps in a new list for another class and keeps the name. Save
 * and SaveAs hand off to the list, then clear the change flag. A toggle command switches the list
 * between all properties and checked ones. CAMAttributeDynamicData holds one attribute's values
 * and list items in memory, and its data-access members return -1 or null.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Data.SqlClient;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Collections.ObjectModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMMachineAttributesViewModel : GroupWithUserControlPropertyViewModel
    {
        #region Private Member
        /// <summary>
        /// This view model owns the list. It is disposed and replaced on reload, and all change
        /// tracking, saving and toggling go through it.
        /// </summary>
        private CAMMachineAttributeListViewModel _attributesList;
        private RelayCommand _toggleButtonClick;
        #endregion Private Member

        #region Property
        public string ShowToggleButtonLabel
        {
            get
            {
                return Translate(19298, "Alle Parameter anzeigen");
            }
        }
        #endregion Property

        #region Method
        protected override void SetChange(bool changed)
        {
            // Change state lives in the attribute list rather than in this group, so both setting
            // and reading the flag go to the list.
            _attributesList.SetChanged(changed);
        }

        protected override bool GetDataChanged()
        {
            return ((ViewModelBase)_attributesList).DataChanged;
        }
        #endregion Method
        #region Konstruktor

        private string _machineName = string.Empty;
        private string _machineClass = string.Empty;
        public CAMMachineAttributesViewModel(string machineName, string machineClass)
        {
            _machineName = machineName;
            _machineClass = machineClass;
            _attributesList = new CAMMachineAttributeListViewModel(machineName, machineClass);
            _attributesList.FillPropertyGrid(machineName);
            // The grid starts in the reduced view, which matches the toggle's "unchecked" state.
            _attributesList.ShowCheckedProperties();
            SnapIn = _attributesList;
        }

        //current machineName will not changed
        public void ReloadMachineAttributes(string machineClass)
        {
            _machineClass = machineClass;
            // SnapIn is cleared before the old list is disposed, so it never refers to a disposed
            // list. The replacement is built in the same order as in the constructor, and then a
            // property change for SnapIn is raised.
            SnapIn = null;
            _attributesList.Dispose();    
            _attributesList = null;
            _attributesList = new CAMMachineAttributeListViewModel(_machineName, machineClass);
            _attributesList.FillPropertyGrid(_machineName);
            _attributesList.ShowCheckedProperties();
            SnapIn = _attributesList;
            OnPropertyChanged(()=>SnapIn);
        }

        public void Save()
        {
            if (_attributesList != null)
                _attributesList.Save();
            // After the list saves, its change flag is cleared, so GetDataChanged reads false
            // straight after a save.
            SetChange(false);
        }

        public void SaveAs(string newName)
        {
            if (_attributesList != null)
                _attributesList.SaveAs(newName);
            SetChange(false);
        }

        #endregion Konstruktor

        public RelayCommand ToggleButtonClick
        {
            get
            {
                if (_toggleButtonClick == null)
                {
                    // The command is created on first access only, so it is added to Commands just
                    // once.
                    _toggleButtonClick = new RelayCommand(ToggleButtonClickMethod);
                    Commands.Add(_toggleButtonClick);
                }
                return _toggleButtonClick;
            }
        }
        private void ToggleButtonClickMethod(object param)
        {
            string s = param as string;
            // A null, empty or non-string parameter, or any value other than "checked" or
            // "unchecked", leaves the view as it is.
            if (!string.IsNullOrEmpty(s))
            {
                switch (s)
                {
                    case "checked":
                        _attributesList.ShowAllProperties();
                        break;
                    case "unchecked":
                        _attributesList.ShowCheckedProperties();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    #region CAMAttributeDynamicData
    /// <summary>
    /// Holds one attribute's display data in memory. ListItems starts as an empty collection rather
    /// than null.
    /// </summary>
    public class CAMAttributeDynamicData : ICAMAttributeDynamicData, IimosData
    {
        public string Attribute { get; set; }
        public int MsgNum { get; set; }
        public int DataType { get; set; }
        public string Value { get; set; }
        public int SequenceNum { get; set; }
        public string PictureName { get; set; }
        public int ToolTip { get; set; }
        public ObservableCollection<DataListElement> ListItems { get; set; }

        public CAMAttributeDynamicData()
        {
            ListItems = new ObservableCollection<DataListElement>();
        }

        public WPFFramework.ViewModel.BasePropertyViewModel GUIElement { get; set; }

        #region IimosData

        /// <summary>
        /// None of the IimosData members below touch a database. Read, FillData, the inserts, the
        /// updates and Delete return -1, while TableName, TableKeys, GetFieldInfo and TableHasField
        /// return null.
        /// </summary>
        public string TableName
        {
            get
            {
                return null;
            }
        }

        public string[] TableKeys
        {
            get
            {
                return null;
            }
        }

        public IimosData Data { get; set; }

        public int Read(params WhereTemplate[] parameterList)
        {
            return -1;
        }

        public int FillData(SqlDataReader reader, params WhereTemplate[] whereList)
        {
            return -1;
        }

        public int Insert()
        {
            return -1;
        }

        public int IdentityInsert()
        {
            return -1;
        }

        public int Update()
        {
            return -1;
        }

        public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList)
        {
            return -1;
        }

        public int Delete(params WhereTemplate[] whereList)
        {
            return -1;
        }

        public virtual imos.Data.Model.SQLFieldInfo GetFieldInfo(string fieldName)
        {
            return null;
        }

        public bool? TableHasField(string fieldName)
        {
            return null;
        }

        #endregion IimosData
    }
    #endregion
}

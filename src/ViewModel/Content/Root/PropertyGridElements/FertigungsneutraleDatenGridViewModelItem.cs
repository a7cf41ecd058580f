/*
 * Wraps one mapping record as an editable grid row. Sequence is shown as Number and Param1 as the
 * source name. Param2 is set through a function picked from a shared list, and WorkingOption
 * through a fixed three-entry list. Setters write straight into the record and set DataChanged.
 * The constructor clears that flag again after choosing the initial selections. The arrow commands
 * only raise events, and the owning grid moves the row. SaveItem and SaveAsItem call Insert on the
 * record and clear the change flags.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class FertigungsneutraleDatenGridViewModelItem : BasePropertyGridViewModel
    {
        public event EventHandler OnArrowUpButtonClick;

        public event EventHandler OnArrowDownButtonClick;
        
        /// <summary>
        /// The record that every row property reads from and writes to.
        /// </summary>
        private imos.Data.Model.Organizer.ICmsDataMappingItem _mappingItem = null;
        private RelayCommand _arrowDownButtonClick;
        private RelayCommand _arrowUpButtonClick;
        private IEnumerable<DataListElement> _functionList;
        private DataListElement _selectedFunction;
        private DataListElement _selectedworkingoption;
        private ObservableCollection<DataListElement> _workingoptionList = new ObservableCollection<DataListElement>();

        /// <summary>
        /// Order matters: FindAndSelectFunction needs _functionList already set, and
        /// FillWorkingOptionList must run before FindAndSelectWorkingOption. DataChanged is reset
        /// last because selecting the function through its setter marks the row changed.
        /// </summary>
        public FertigungsneutraleDatenGridViewModelItem(ICmsDataMappingItem _dataItem, int iMode, IEnumerable<DataListElement> _list)
        {
            _mappingItem = _dataItem;
            _functionList = _list;
            FindAndSelectFunction();
            FillWorkingOptionList();
            FindAndSelectWorkingOption();
            DataChanged = false;
        }

        #region Fill functions
        public override void FillPropertyGrid(string name)
        {
            
        }
        #endregion

        #region Commands

        /// <summary>
        /// Created on first access and registered in Commands once; later calls return the same
        /// instance.
        /// </summary>
        public imos.MVVMHelper.RelayCommand ArrowDownButtonClick
        {
            get
            {
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }

                return _arrowDownButtonClick;

            }
        }

        /// <summary>
        /// Passes this row as sender so the grid can look up its index; does nothing when no
        /// handler is attached.
        /// </summary>
        private void ArrowDownButtonClickMethod(object param)
        {
            if(OnArrowDownButtonClick != null)
            {
                OnArrowDownButtonClick.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Same lazy creation and registration as the down command.
        /// </summary>
        public imos.MVVMHelper.RelayCommand ArrowUpButtonClick
        {
            get
            {
                if (_arrowUpButtonClick == null)
                {
                    _arrowUpButtonClick = new RelayCommand(ArrowUpButtonClickMethod);
                    Commands.Add(_arrowUpButtonClick);
                }

                return _arrowUpButtonClick;

            }
        }

        private void ArrowUpButtonClickMethod(object param)
        {
            if (OnArrowUpButtonClick != null)
            {
                OnArrowUpButtonClick.Invoke(this, System.EventArgs.Empty);
            }
        }
        #endregion

        #region public functions

        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Reads and writes Sequence directly; the grid's renumbering sets it, which marks the row
        /// changed.
        /// </summary>
        public int Number
        {
            get
            {
                return (_mappingItem.Sequence);
            }
            set 
            { 
                if(_mappingItem != null)
                {
                    _mappingItem.Sequence = value; 
                    DataChanged = true;
                }
            }
        }


        /// <summary>
        /// Stored in Param1; returns an empty string when there is no record.
        /// </summary>
        public string SourceItemName
        {
            get 
            {
                if (_mappingItem != null)
                {
                    return (_mappingItem.Param1);
                }
                return string.Empty;
            }
            set
            {
                if (_mappingItem != null)
                {
                    _mappingItem.Param1 = value;
                    DataChanged = true;
                }
            }
        }

        public bool IsGridViewItemDataChanged()
        {
            return DataChanged;
        }

        public IEnumerable<DataListElement> FunctionList
        {
            get { return _functionList; }
            set { SetProperty(ref _functionList, value, () => FunctionList); }
        }

        /// <summary>
        /// The record is updated only when SetProperty reports a new value; the chosen entry's Key
        /// is copied into Param2.
        /// </summary>
        public DataListElement SelectedFunction
        {
            get { return _selectedFunction; }
            set
            {
                if (SetProperty(ref _selectedFunction, value, () => SelectedFunction))
                {
                    DataChanged = true;
                    _mappingItem.Param2 = _selectedFunction.Key;
                }
            }
        }

        /// <summary>
        /// Selects the first list entry whose Key equals Param2. It assigns through the property,
        /// so Param2 is rewritten with the same key and DataChanged is set until the constructor
        /// clears it. With no match the selection stays null and Param2 is left as it was.
        /// </summary>
        private void FindAndSelectFunction()
        {
            _selectedFunction = null;
            foreach (DataListElement _item in _functionList)
            {
                if (_item.Key == _mappingItem.Param2)
                {
                    SelectedFunction = _item;
                    break;
                }
            }
            // Raised even when nothing matched, so a cleared selection also reaches the view.
            OnPropertyChanged(() => SelectedFunction);
        }


        public ObservableCollection<DataListElement> WorkingOptionList
        {
            get { return _workingoptionList; }
            set { SetProperty(ref _workingoptionList, value, () => WorkingOptionList); }
        }

        /// <summary>
        /// Stores the chosen entry's Index, not its Key, in WorkingOption.
        /// </summary>
        public DataListElement SelectedWorkingOption
        {
            get { return _selectedworkingoption; }
            set
            {
                if (SetProperty(ref _selectedworkingoption, value, () => SelectedWorkingOption))
                {
                    DataChanged = true;
                    _mappingItem.WorkingOption = _selectedworkingoption.Index;
                }
            }
        }

        /// <summary>
        /// Matches Index against WorkingOption and assigns the field directly, so this lookup does
        /// not mark the row changed.
        /// </summary>
        private void FindAndSelectWorkingOption()
        {
            _selectedworkingoption = null;
            foreach (DataListElement _item in _workingoptionList)
            {
                if (_item.Index == _mappingItem.WorkingOption)
                {
                    _selectedworkingoption = _item;
                    break;
                }
            }
            OnPropertyChanged(() => SelectedWorkingOption);
        }

        /// <summary>
        /// Fixed options with Index 0, 1 and 2 (keys MAP, IMPORT, DISSOLVE); Translate takes a text
        /// id and a fallback text.
        /// </summary>
        private void FillWorkingOptionList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            DataListElement item = null;

            item = new DataListElement() { Index = 0, Key = "MAP", Name = Translate(24170, "Mappen") };
            _list.Add(item);
            item = new DataListElement() { Index = 1, Key = "IMPORT", Name = Translate(24172, "Importieren") };
            _list.Add(item);
            item = new DataListElement() { Index = 2, Key = "DISSOLVE", Name = Translate(24171, "Auflösen") };
            _list.Add(item);

            // The old list is cleared and the field set to null so that assigning through the
            // property sees a new value and raises the notification.
            _workingoptionList.Clear();
            _workingoptionList = null;
            WorkingOptionList = _list;
        }

        /// <summary>
        /// Calls Insert for loaded and new rows alike, then clears DataChanged and the IsChanged
        /// flag of any extra properties.
        /// </summary>
        public void SaveItem()
        {
            if (_mappingItem != null)
            {
                _mappingItem.Insert();
                DataChanged = false;
                if (Properties != null)
                {
                    foreach (var extProp in Properties) extProp.IsChanged = false;
                }
            }
        }

        /// <summary>
        /// Renames the record's MappingName before inserting, so it is written under the new
        /// principle name.
        /// </summary>
        public void SaveAsItem(string newname)
        {
            if (_mappingItem != null)
            {
                _mappingItem.MappingName = newname;
                _mappingItem.Insert();
                DataChanged = false;
                if (Properties != null)
                {
                    foreach (var extProp in Properties) extProp.IsChanged = false;
                }
            }
        }
        #endregion
    }
}

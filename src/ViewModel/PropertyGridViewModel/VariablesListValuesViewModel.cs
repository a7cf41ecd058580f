/*
 * Edits a named, ordered list of variable entries. Rows are loaded for a name, variables selected
 * in a folder tree can be added (the selection arrives through the message broker), rows can be
 * moved with arrow buttons, and the list is written back. After every collection change, each
 * row's SequenceNum is set to its 1-based position. Save replaces the stored rows for the name;
 * SaveAs writes them under a new name.
 */
using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using ElementManagerControl.Services;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Media;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariablesListValuesViewModel : ViewModelBaseDisposable
    {
        private ISQLConnect _sqlConnect;       
        /// <summary>
        /// Key of the stored list; loading, adding, Save and Delete all use it, and SaveAs replaces
        /// it.
        /// </summary>
        private string _name = string.Empty;
        private ObservableCollection<VariablesListValuesItemViewModel> _variablesValues = new ObservableCollection<VariablesListValuesItemViewModel>();
        public ObservableCollection<VariablesListValuesItemViewModel> VariablesValues
        {
            get
            {                
                return _variablesValues;
            }
            set
            {
                _variablesValues = value;
                OnPropertyChanged(() => VariablesValues);
            }
        }

        /// <summary>
        /// Last selection received from the broker. It is null until the first message arrives, and
        /// is set to null when a null message arrives.
        /// </summary>
        private IList<IFolderItem> _selectedItems;
        private IMessageBroker _messageBrokerService;

        /// <summary>
        /// Order matters: Initialize registers the selection receiver, and rows are loaded before
        /// the CollectionChanged subscription, so loading does not renumber and the stored
        /// SequenceNum values stay as read.
        /// </summary>
        public VariablesListValuesViewModel(ISQLConnect sqlConnect, string name)
        {
            _name = name;
            _sqlConnect = sqlConnect;
            Initialize();
            FillPropertyGrid(_name);
            _variablesValues.CollectionChanged += _variablesValues_CollectionChanged;
        }
        /// <summary>
        /// Resolved from the ServiceLocator on first use and then cached.
        /// </summary>
        public IMessageBroker MessageBrokerService
        {
            get
            {
                if(_messageBrokerService == null)
                {
                    _messageBrokerService = imos.MVVMHelper.ServiceLocator.Resolve<imos.MVVMHelper.IMessageBroker>();
                }
                return _messageBrokerService;
            }
        }
        protected override void Initialize()
        {
            base.Initialize();            
            MessageBrokerService.AddReceiver<ISelectedItemMessage>(OnSelectedItemMessage);
        }
        private void _variablesValues_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshNumber();
        }
        public void OnSelectedItemMessage(ISelectedItemMessage message)
        {
            _selectedItems = message?.SelectedItems;
        }
        protected override void Deinitialize()
        {
            _variablesValues.CollectionChanged -= _variablesValues_CollectionChanged;
            foreach(VariablesListValuesItemViewModel item in VariablesValues)
            {
                item.OnArrowDownButtonClick -= ArrowDownButtonClickEvent;
                item.OnArrowUpButtonClick -= ArrowUpButtonClickEvent;
            }
            MessageBrokerService.RemoveReceiver<ISelectedItemMessage>(OnSelectedItemMessage);            
            base.Deinitialize();
        }

        /// <summary>
        /// Loads by the field _name; the argument is not read. Rows are appended to VariablesValues
        /// without clearing it, each with its arrow handlers attached and an image chosen by
        /// VarTyp.
        /// </summary>
        public void FillPropertyGrid(string name)
        {                        
            ObservableCollection<IVariablesListValues> wertesätze = new VariablesListValuesCollection(_sqlConnect, _name).GetimosDataCollection();
            VariablesListValuesItemViewModel tempViewModel = null;
            foreach (IVariablesListValues wertesatz in wertesätze)
            {
                ImosFolderTreeImageLibrary imagelibrary = new ImosFolderTreeImageLibrary();
                ImageSource image = imagelibrary.GetImage(wertesatz.VarTyp);                
                tempViewModel = new VariablesListValuesItemViewModel(wertesatz);
                tempViewModel.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                tempViewModel.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                tempViewModel.Image = image;
                VariablesValues.Add(tempViewModel);
            }                     
        }

        /// <summary>
        /// Adds a variable only if no row has the same VarName (case-sensitive compare), and only
        /// while the list holds fewer than 10 rows. The SequenceNum set here is Count + 1, which
        /// matches the number that RefreshNumber then assigns on Add.
        /// </summary>
        public void AddNewValue(string varName, int varType, string varComment, ImageSource image = null)
        {
            if (VariablesValues != null)
            {
                IEnumerable<VariablesListValuesItemViewModel> existingItem = VariablesValues.Where(item => string.Compare(item.VarName, varName) == 0);
                if (existingItem == null || (existingItem != null && existingItem.Count() == 0))
                {
                    VariablesListValues listValue = new VariablesListValues(_sqlConnect);                    
                    listValue.ReadEmptyFields();
                    listValue.Name = _name;
                    listValue.VarName = varName;
                    listValue.VarTyp = varType;
                    listValue.Comment = varComment;
                    listValue.SequenceNum = VariablesValues.Count + 1;
                    VariablesListValuesItemViewModel item = new VariablesListValuesItemViewModel(listValue);                    
                    item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                    item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                    item.Image = image;
                    if (VariablesValues.Count < 10)
                    {
                        VariablesValues.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes all stored rows for the current name, then inserts each row in its current
        /// order, so the stored order follows the list.
        /// </summary>
        public void Save()
        {
            VariablesListValuesCollection bla = new VariablesListValuesCollection(_sqlConnect, _name);

            bla.DeleteAll();
            foreach (VariablesListValuesItemViewModel item in VariablesValues)
            {
                item.Insert();
            }
            DataChanged = false;
        }

        /// <summary>
        /// Writes every row under the new name without deleting anything, and makes it the
        /// current _name. Each row's Name is overwritten, so a later Save stores them under the new
        /// name.
        /// </summary>
        public void SaveAs(string name)
        {
            _name = name;
            foreach (VariablesListValuesItemViewModel item in VariablesValues)
            {
                item.Name = name;
                item.Insert();
            }
            DataChanged = false;
        }

        /// <summary>
        /// Removes only the stored rows; the rows in memory stay unchanged.
        /// </summary>
        public void Delete()
        {
            VariablesListValuesCollection collection = new VariablesListValuesCollection(_sqlConnect, _name);
            collection.DeleteAll();
        }

        /// <summary>
        /// Returns true if the base reports a change; otherwise true as soon as one row reports a
        /// change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool ret = base.GetDataChanged();
            if (!ret)
            {
                foreach (VariablesListValuesItemViewModel item in VariablesValues)
                {
                    if (item.DataChanged)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        private imos.MVVMHelper.RelayCommand _addNewItemsClick;
        /// <summary>
        /// Created on first read and added to Commands once.
        /// </summary>
        public imos.MVVMHelper.RelayCommand AddNewItemsClick
        {
            get
            {
                if (_addNewItemsClick == null)
                {
                    _addNewItemsClick = new imos.MVVMHelper.RelayCommand(AddNewItemsClickMethod);
                    this.Commands.Add(_addNewItemsClick);
                }
                return _addNewItemsClick;
            }
        }
        /// <summary>
        /// Only folder items of type VariableDialogImosFolderItem are added, using the Imos name,
        /// type and Optinfo as comment, with an image for the type; AddNewValue skips duplicates
        /// and stops at 10 rows.
        /// </summary>
        private void AddNewItemsClickMethod(Object param)
        {
            if (_selectedItems != null)
            {
                if (_selectedItems.Count > 0)
                {                    
                    foreach(IFolderItem folderItem in _selectedItems)
                    {
                        if(folderItem is VariableDialogImosFolderItem imosFolderItem)
                        {
                            ImosFolderTreeImageLibrary imagelibrary = new ImosFolderTreeImageLibrary();
                            ImageSource image = imagelibrary.GetImage(imosFolderItem.Imos.Typ);
                            AddNewValue(imosFolderItem.Imos.Name, imosFolderItem.Imos.Typ, imosFolderItem.Imos.Optinfo, image);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: after [A,B,C] becomes [A,C,B], the numbers are 1, 2 and 3 in the new order.
        /// </summary>
        private void RefreshNumber()
        {
            for(int i = 0; i < _variablesValues.Count; i++)
            {
                _variablesValues[i].SequenceNum = i + 1;
            }
        }

        /// <summary>
        /// Does nothing for the first row or an unknown sender. Each indexer assignment raises
        /// CollectionChanged and so renumbers already; the explicit call renumbers once more after
        /// the swap. A rebind message is then sent through the broker. Example: moving up C in
        /// [A,B,C] gives [A,C,B].
        /// </summary>
        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {            
            VariablesListValuesItemViewModel clickedItem = sender as VariablesListValuesItemViewModel;
            if (clickedItem != null)
            {
                int clickedIndex = _variablesValues.IndexOf(clickedItem);
                if(clickedIndex > 0)
                {
                    int beforeIndex = clickedIndex - 1;
                    VariablesListValuesItemViewModel beforeItem = _variablesValues[beforeIndex];
                    _variablesValues[clickedIndex] = beforeItem;
                    _variablesValues[beforeIndex] = clickedItem;
                    RefreshNumber();
                    MessageBrokerService.Receive<IVariablesListValuesViewModelRebindMessage>(new VariablesListValuesViewModelRebindMessage());
                    DataChanged = true;
                }
            }
        }
        /// <summary>
        /// Mirror of the up handler: the last row is not moved.
        /// </summary>
        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            VariablesListValuesItemViewModel clickedItem = sender as VariablesListValuesItemViewModel;
            if (clickedItem != null)
            {
                int clickedIndex = _variablesValues.IndexOf(clickedItem);
                if (clickedIndex < (_variablesValues.Count - 1))
                {
                    int afterIndex = clickedIndex + 1;
                    VariablesListValuesItemViewModel afterItem = _variablesValues[afterIndex];
                    _variablesValues[clickedIndex] = afterItem;
                    _variablesValues[afterIndex] = clickedItem;
                    RefreshNumber();
                    MessageBrokerService.Receive<IVariablesListValuesViewModelRebindMessage>(new VariablesListValuesViewModelRebindMessage());
                    DataChanged = true;
                }
            }
        }
    }
}

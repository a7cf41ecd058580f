/*
 * Edits the barcode content rows of one barcode layout, together with that layout's object filter.
 * The constructor receives the layout and loads the stored rows whose LNum matches it. It then
 * builds an object filter combo box from condition principles whose type is derived from the
 * layout's ObjectLevel. Each row raises add, remove, up and down events, which are handled here by
 * changing FileNameCollection, renumbering the rows and marking the grid dirty. Saving writes the
 * rows one by one, and copy/paste treats the rows plus the filter combo box as one set of values
 * keyed by row id.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data.Services.Data;
using imosLibrary.imos.Translation.Constraints;
using imos.Base;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Conditions;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;
using imos.Data;
using imos.MVVMHelper;
using System.Linq;
using WPFFramework.ViewModel;
using ElementManagerControl.Services.HistoryTree;
using System.Windows;
using ElementManagerControl.Services.Message;
using System.Collections.Specialized;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BarcodeContentCollectionGridViewModel : BasePropertyGridViewModel
    {
        #region Variablen
        /// <summary>
        /// The layout name is captured once in the constructor. It is used to load the rows and is
        /// also given as the Name of each new row.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// The order of this collection is the display order. RefreshNumber rewrites the visible
        /// numbers after rows are removed or moved.
        /// </summary>
        private ObservableCollection<BarcodeContentItemViewModel> _fileNameCollection = new ObservableCollection<BarcodeContentItemViewModel>();
        #endregion Variablen

        #region Properties
        public ConditionPrincipleData ConditionPrincipleData
        {
            // Created on first access and then reused. It is only used to look up the CondType of
            // a chosen principle.
            get { return _conditionPrincipleData ?? (_conditionPrincipleData = new ConditionPrincipleData()); }
        }

        public IEnumLocalizer EnumLocalizer
        {
            get { return _enumLocalizer ?? (_enumLocalizer = ServiceLocator.Resolve<IEnumLocalizer>()); }
        }

        public ComboBoxPropertyViewModel MainContentObjectFilterSnapIn
        {
            get { return _mainObjectfilterSnapIn; }
            set { SetProperty(ref _mainObjectfilterSnapIn, value, () => MainContentObjectFilterSnapIn); }
        }

        /// <summary>
        /// Reads and writes go straight to the layout, so no copy of the level is kept here. The
        /// setter marks the grid dirty but leaves existing rows unchanged;
        /// SetAttributeListByObjectFilter is what pushes a new level into them.
        /// </summary>
        public int ObjectLevel
        {
            get
            {
                return _barcodeLayouts.ObjectLevel;
            }
            set
            {
                _barcodeLayouts.ObjectLevel = value;
                OnPropertyChanged(() => ObjectLevel);
                DataChanged = true;
            }
        }

        public ObservableCollection<BarcodeContentItemViewModel> FileNameCollection
        {
            get { return _fileNameCollection; }
            set
            {
                _fileNameCollection = value;
            }
        }

        /// <summary>
        /// Copies the layout's current LNum into every row.
        /// </summary>
        public void Clean()
        {
            foreach (BarcodeContentItemViewModel item in FileNameCollection)
            {
                item.LNum = _barcodeLayouts.LNum;
            }
        }

        public ISQLConnect SqlConnect
        {
            get
            {
                if (_sqlConnect == null)
                {
                    // If resolution fails, the field stays null and the lookup is tried again on
                    // the next read.
                    ServiceLocator.TryResolve(out _sqlConnect);
                }
                return _sqlConnect;
            }
        }
        #endregion Properties
        private ConditionPrincipleData _conditionPrincipleData;

        private IEnumLocalizer _enumLocalizer;

        private IBarcodeLayouts _barcodeLayouts;

        private ComboBoxAndButtonPropertyViewModel _objectFilter;

        private ComboBoxPropertyViewModel _mainObjectfilterSnapIn;

        public BarcodeContentCollectionGridViewModel(IBarcodeLayouts barcodeLayouts)
        {
            // The layout must be stored first, because FillPropertyGrid reads its LNum and
            // ObjectLevel and FillObjectFilterProperty binds to it.
            _barcodeLayouts = barcodeLayouts;
            _name = _barcodeLayouts.Name;
            FillPropertyGrid(_name);
            FillObjectFilterProperty();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            // Removes the handler that FillObjectFilterProperty attached. A new delegate for the
            // same target and method compares equal, so the removal works.
            _objectFilter.OnButtonClick -= new EventHandler(_objectFilter_OnButtonClick);
        }

        private ObservableCollection<DataListElement> GetObjectFilter()
        {
            // Goes through the SqlConnect property, which is resolved lazily. It returns only the
            // principles of the current CondType, converted into list entries for the combo box.
            ConditionPrincipleCollection conditionPrincipleCollection = new ConditionPrincipleCollection(SqlConnect);
            return conditionPrincipleCollection.ConvertToDataList(conditionPrincipleCollection.GetimosDataCollection((int)CondType));
        }
        public int CondType
        {
            get
            {
                // Maps the layout level to a filter type. For example, ASSEMBLY_LEVEL gives
                // ASSEMBLY_OBJECT_FILTER and COMPONENT_LEVEL gives CONSTRUCTION_OBJECT_FILTER. Any
                // other level falls through to IFC_OBJECT_FILTER.
                int retVal = 0;
                if ((int)ObjectLevel == (int)ObjectLevels.ASSEMBLY_LEVEL)//ASSEMBLY
                {
                    retVal = ((int)ConditionPrincipleCondType.ASSEMBLY_OBJECT_FILTER);
                }
                else if ((int)ObjectLevel == (int)ObjectLevels.COMPONENT_LEVEL)//CONSTRUCTION
                {
                    retVal = ((int)ConditionPrincipleCondType.CONSTRUCTION_OBJECT_FILTER);
                }
                else
                {                    
                    retVal = (int)ConditionPrincipleCondType.IFC_OBJECT_FILTER;
                }
                return retVal;
            }
        }

        public override void FillPropertyGrid(string name)
        {
            try
            {
                // Loads every attribute stored under the given name through the _sqlConnect field,
                // not through the lazily resolved SqlConnect property.
                IEnumerable<IBarcodeContentAttr> barcodeContentAttributs = new BarcodeContentAttrCollection(_sqlConnect, name).GetimosDataCollection();
                BarcodeContentItemViewModel item = null;
                foreach (IBarcodeContentAttr barcodeContentAttr in barcodeContentAttributs)
                {
                    // Attributes under the same name but with another LNum belong to other layouts
                    // and are skipped.
                    if (barcodeContentAttr.LNum == _barcodeLayouts.LNum)
                    {
                        item = new BarcodeContentItemViewModel(barcodeContentAttr, CondType, ObjectLevel);
                        // The same four handlers are attached in AddNewItem, so loaded rows and
                        // added rows behave the same way.
                        item.OnAddNewRow += OnAddNewRowMethod;
                        item.OnRemoveRow += OnRemoveRowMethod;
                        item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                        item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                        FileNameCollection.Add(item);
                    }
                }
                // Subscribing only after the loop means the initial fill does not mark the grid
                // dirty. Later adds, removes and swaps set DataChanged.
                FileNameCollection.CollectionChanged += FileNameCollection_CollectionChanged;
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Rows added before the failure stay in the collection.
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->FillPropertyGrid: ", ex.ToString()));
            }
        }

        public void FillObjectFilterProperty()
        {
            try
            {
                ObservableCollection<DataListElement> referenceItems = GetObjectFilter();
                FieldGenerator fieldGenerator = new FieldGenerator();
                // The field is bound to the layout's "ObjectFilter" property and lists the
                // principles from GetObjectFilter. Its label is translated, with a German default.
                _objectFilter = fieldGenerator.GenerateFieldListWithButton(_msgFile.Translate(25046, "Objektfilter"), _barcodeLayouts, referenceItems, "ObjectFilter");
                _objectFilter.OnButtonClick += new EventHandler(_objectFilter_OnButtonClick);
                MainContentObjectFilterSnapIn = _objectFilter;
                OnPropertyChanged(() => MainContentObjectFilterSnapIn);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->FillObjectFilterProperty: ", ex.ToString()));
            }
        }

        private void _objectFilter_OnButtonClick(object sender, EventArgs e)
        {
            // Opens the condition principle editor and reacts to its result through these
            // callbacks.
            HistoryTreeCallbackHandler callBackHandler =
                new HistoryTreeCallbackHandler
                {
                    AcceptCallback = new Predicate<string>(value =>
                    {
                        bool result = true;
                        // The list is reloaded before validating, so principles created or renamed
                        // in the editor can be selected.
                        _objectFilter.Items = GetObjectFilter();
                        // A principle whose CondType differs from the one required by the current
                        // level is rejected: a message names the required type, the callback
                        // returns false and nothing is selected.
                        if (ConditionPrincipleData.Get(value).CondType != (int)CondType)
                        {
                            string messageboxCaption = WPFFramework.HelperClassen.Translation.Translate(6955, "Filterprinzip");
                            string typeTranslation = EnumLocalizer.Translate((ConditionPrincipleCondType)CondType);
                            string messageboxText = string.Format(WPFFramework.HelperClassen.Translation.Translate(26036, "Bitte wählen Sie eine Bedingung vom Typ \"{0}\"."), typeTranslation);
                            new MessageBoxHelper(messageboxCaption, messageboxText, MessageBoxImage.Asterisk).ShowOKBox();
                            result = false;
                        }
                        else
                        {
                            _objectFilter.SelectItemByName(value);
                        }
                        return result;
                    }),
                    CancelCallback = new Action(() =>
                    {
                        // On cancel, only the list is refreshed and the current selection is left
                        // alone.
                        _objectFilter.Items = GetObjectFilter();
                    }),
                };

            NavigateItemMessage navigateItemMessage = new NavigateItemMessage();
            navigateItemMessage.HistoryTreeCallbackHandler = callBackHandler;
            navigateItemMessage.CurrentType = EnumShare.SelectedObjItemType.CONDITION_PRINCIPLE;
            // Data carries the required CondType. FolderItem is the layout's current object
            // filter, and NewOne is set to true.
            navigateItemMessage.Data = new List<int> { (int)CondType };
            navigateItemMessage.FolderItem = _barcodeLayouts.ObjectFilter;
            navigateItemMessage.NewOne = true;
            _messageBroker.TryReceive<INavigateItemMessage>(navigateItemMessage);
        }

        /// <summary>
        /// Pushes the current CondType and ObjectLevel into every row. It is needed after
        /// ObjectLevel changes, because its setter does not update the rows.
        /// </summary>
        public void SetAttributeListByObjectFilter()
        {
            try
            {
                if (_barcodeLayouts != null && FileNameCollection != null)
                {
                    foreach (BarcodeContentItemViewModel item in FileNameCollection)
                    {
                        item.CondType = CondType;
                        item.ObjectLevel = ObjectLevel;
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->SetAttributeListByObjectFilter: ", ex.ToString()));
            }
        }

        private void FileNameCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Fires for every add, remove and index swap, so any change to the list or its order
            // marks the grid dirty.
            DataChanged = true;
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            try
            {
                // The removal marks the grid dirty through CollectionChanged. RefreshNumber then
                // closes the gap in the visible numbering.
                FileNameCollection.Remove(sender as BarcodeContentItemViewModel);
                RefreshNumber();
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->OnRemoveRowMethod: ", ex.ToString()));
            }
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewItem();
        }

        public void AddNewItem()
        {
            try
            {
                // Builds a new, unsaved attribute that starts from ReadEmptyFields, then gets the
                // layout name and LNum.
                BarcodeContentAttr barcodeContentAttr = new BarcodeContentAttr(_sqlConnect);
                ((ImosDataBase)barcodeContentAttr).ReadEmptyFields();
                barcodeContentAttr.AttributeType = 1;
                barcodeContentAttr.Name = _name;
                barcodeContentAttr.LNum = _barcodeLayouts.LNum;
                // The next sequence number follows the row count. For example, with 3 rows the new
                // one gets SequenceNum 4.
                barcodeContentAttr.SequenceNum = FileNameCollection.Count + 1;
                BarcodeContentItemViewModel item = null;
                item = new BarcodeContentItemViewModel(barcodeContentAttr, CondType, ObjectLevel);
                item.OnAddNewRow += OnAddNewRowMethod;
                item.OnRemoveRow += OnRemoveRowMethod;
                item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                FileNameCollection.Add(item);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->AddNewItem: ", ex.ToString()));
            }
        }

        protected override bool GetDataChanged()
        {
            // The grid counts as changed when the base flag is set, or else when any row reports
            // DataChanged. The loop stops at the first dirty row.
            bool returnVar = base.GetDataChanged();
            if (!returnVar && FileNameCollection != null)
            {
                foreach (BarcodeContentItemViewModel item in FileNameCollection)
                {
                    returnVar = ((imos.MVVMHelper.ViewModelBase)item).DataChanged;
                    if (returnVar)
                        break;
                }
            }
            return returnVar;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // Returns null, because the grid's data lives in its row items rather than in one
            // record.
            return null;
        }

        /// <summary>
        /// Saves every row under the new name, then clears the dirty flag. A row that throws stops
        /// the loop and leaves the flag set. Returns false when a row could not be written.
        /// </summary>
        public bool SaveAs(string contentName)
        {
            bool retVal = true;
            try
            {
                foreach (BarcodeContentItemViewModel item in FileNameCollection)
                {
                    if (!item.SaveAs(contentName))
                    {
                        retVal = false;
                    }
                }
                DataChanged = false;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->SaveAs: ", ex.ToString()));
                retVal = false;
            }
            return retVal;
        }

        private void RefreshNumber()
        {
            try
            {
                // Sets each row's Number to its 1-based position as a string, e.g. "1", "2", "3".
                // SequenceNum is left unchanged.
                for (int j = 0; j < _fileNameCollection.Count; j++)
                {
                    _fileNameCollection[j].Number = Convert.ToString(j + 1);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE._DORRONO_SYSTEM, ex, string.Format("BarcodeContentCollectionGridViewModel->RefreshNumber: ", ex.ToString()));
            }
        }

        private enum FIELD_ID
        {
            OBJECT_FILTER
        }

        public override object GetCopyPasteValue()
        {
            // The rows come first and the filter combo box is appended last, which is why the
            // paste logic treats one entry as not being a row.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(
                FileNameCollection.Concat(new List<object> { MainContentObjectFilterSnapIn }));
        }

        public override void SetCopyPasteValue(object value)
        {
            IUIDispatcher ui = new UIDispatcher();
            if (ui != null)
            {
                // The paste runs later on the UI dispatcher, so the collection has not changed yet
                // when this method returns.
                ui.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Dictionary<string, object> values = value as Dictionary<string, object>;
                    if (values != null && FileNameCollection != null)
                    {
                        // One entry belongs to the filter combo box. For example, 4 values means 3
                        // rows: with 5 rows present, the last 2 are removed; with 1 row present, 2
                        // are added.
                        int rowCount = values.Count - 1;
                        int currentCount = FileNameCollection.Count;
                        while (currentCount > rowCount)
                        {
                            FileNameCollection.RemoveAt(currentCount - 1);
                            currentCount = FileNameCollection.Count;
                        }

                        currentCount = FileNameCollection.Count;
                        // AddNewItem logs and swallows failures, so a call that adds no row ends
                        // the paste here.
                        while (currentCount < rowCount)
                        {
                            AddNewItem();
                            if (FileNameCollection.Count == currentCount)
                                return;
                            currentCount = FileNameCollection.Count;
                        }

                        // The callback rebuilds the sequence after resizing, so the values are
                        // matched against the current rows and the combo box.
                        CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(
                            values,
                            () =>
                            {
                                return FileNameCollection.Concat(new List<object> { MainContentObjectFilterSnapIn });
                            });
                    }
                }));
            }
        }

        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            BarcodeContentItemViewModel item = sender as BarcodeContentItemViewModel;
            if (item != null)
            {
                // The row is swapped with the one above it. The first row (index 0) does not move.
                int currentPosition = _fileNameCollection.IndexOf(item);
                if (currentPosition > 0)
                {
                    int replaceElement = (currentPosition - 1);
                    BarcodeContentItemViewModel tempItem = _fileNameCollection[replaceElement];
                    _fileNameCollection[currentPosition] = tempItem;
                    _fileNameCollection[replaceElement] = item;
                    RefreshNumber();
                    if (_messageBroker != null)
                    {
                        // After the swap, a rebind message is sent so the grid view picks up the
                        // new order.
                        _messageBroker.Receive<IDocmanFileNameGridRebindMessage>(new DocmanFileNameGridRebindMessage());
                    }
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            BarcodeContentItemViewModel item = sender as BarcodeContentItemViewModel;
            if (item != null)
            {
                int currentPosition = _fileNameCollection.IndexOf(item);
                // The row is swapped with the one below it. The last row does not move.
                if (currentPosition < _fileNameCollection.Count - 1)
                {
                    int replaceElement = (currentPosition + 1);
                    BarcodeContentItemViewModel tempItem = _fileNameCollection[replaceElement];
                    _fileNameCollection[currentPosition] = tempItem;
                    _fileNameCollection[replaceElement] = item;
                    RefreshNumber();
                    if (_messageBroker != null)
                    {
                        _messageBroker.Receive<IDocmanFileNameGridRebindMessage>(new DocmanFileNameGridRebindMessage());
                    }
                    DataChanged = true;
                }
            }
        }
    }
}

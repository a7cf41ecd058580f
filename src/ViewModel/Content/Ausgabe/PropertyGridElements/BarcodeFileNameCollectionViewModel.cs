/*
 * Builds and edits the ordered list of file-name parts for one barcode layout. The constructor
 * loads the stored parts whose LNum matches the layout's and wraps each one in a
 * BarcodeFileNameItemViewModel. Each row's add, remove and arrow events lead back here, so only
 * this class changes the list. The layout's ObjectLevel decides CondType, which each row uses to
 * filter its attribute choices, and FillObjectFilterProperty pushes a new value into the rows.
 * Edits mark DataChanged, and SaveAs writes every row under a new name.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Linq;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BarcodeFileNameCollectionViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// ObjectLevel and LNum are read from and written to this layout object directly, not to a
        /// local copy.
        /// </summary>
        private imos.Data.Model.Basisdaten.IBarcodeLayouts _barcodeLayouts;
        /// <summary>
        /// Copied from the layout once, in the constructor, and given as Name to rows made by
        /// AddNewItem; a later change to the layout's Name does not reach it.
        /// </summary>
        private string _name = string.Empty;
        private ObservableCollection<BarcodeFileNameItemViewModel> _fileNameCollection = new ObservableCollection<BarcodeFileNameItemViewModel>();
        public ObservableCollection<BarcodeFileNameItemViewModel> FileNameCollection
        {
            get { return _fileNameCollection; }
            set { _fileNameCollection = value; }
        }
        public int ObjectLevel
        {
            get { return _barcodeLayouts.ObjectLevel; }
            set
            {
                // Changing the level changes CondType, but existing rows keep their old attribute
                // filter until FillObjectFilterProperty is called.
                _barcodeLayouts.ObjectLevel = value;
                OnPropertyChanged(() => ObjectLevel);
                DataChanged = true;
            }
        }
        public int CondType
        {
            // Maps the object level to the condition type used for attribute filtering: 1000 gives
            // 10300, 500 gives 10400, and any other level, 0 included, gives 10250.
            get
            {
                if (ObjectLevel == 1000) //Artikel
                {
                    return 10300;
                }
                else if (ObjectLevel == 500)//Unterposition
                {
                    return 10400;
                }
                else//Position
                {
                    return 10250;
                }
            }
        }

        public BarcodeFileNameCollectionViewModel( imos.Data.Model.Basisdaten.IBarcodeLayouts barcodeLayouts)
        {
            // The layout must be set before FillPropertyGrid runs, because it reads the layout's
            // LNum to pick rows, and _name must be set before any row is added.
            _barcodeLayouts = barcodeLayouts;
            _name = _barcodeLayouts.Name;
            FillPropertyGrid(_name);
        }
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }
        public void Clean()
        {
            try
            {
                // Copies the layout's current LNum into every row, so rows loaded or added under
                // an earlier LNum are saved under the current one; a failure is logged and ends
                // the loop at that row.
                foreach (BarcodeFileNameItemViewModel barcodeFileName in FileNameCollection)
                {
                    barcodeFileName.LNum = _barcodeLayouts.LNum;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameCollectionViewModel->Clean: ", ex.ToString()));
            }
        }
        public override void FillPropertyGrid(string name)
        {
            try
            {
                // Loads the parts stored under name, then keeps only those with this layout's
                // LNum, in the order the data collection returns them.
                IEnumerable<imos.Data.Model.Basisdaten.IBarcodeFileNameAttr> barcodeFileNameList = new imos.Data.Model.Basisdaten.BarcodeFileNameAttrCollection(_sqlConnect, name).GetimosDataCollection();
                BarcodeFileNameItemViewModel barcodeFileNameItemViewModel = null;

                foreach (imos.Data.Model.Basisdaten.IBarcodeFileNameAttr barcodeFileName in barcodeFileNameList)
                {
                    if (barcodeFileName.LNum == _barcodeLayouts.LNum)
                    {
                        barcodeFileNameItemViewModel = new BarcodeFileNameItemViewModel(barcodeFileName, CondType);
                        // Each row's four events are wired to this class; AddNewItem repeats the
                        // same wiring, so a change here must be made there as well.
                        barcodeFileNameItemViewModel.OnAddNewRow += OnAddNewRowMethod;
                        barcodeFileNameItemViewModel.OnRemoveRow += OnRemoveRowMethod;
                        barcodeFileNameItemViewModel.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                        barcodeFileNameItemViewModel.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                        FileNameCollection.Add(barcodeFileNameItemViewModel);
                    }
                }

                // The handler is attached only after the loaded rows are added, so loading does
                // not mark the grid as changed; later adds, removals, swaps and pastes do.
                FileNameCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(FileNameCollection_CollectionChanged);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameCollectionViewModel->FillPropertyGrid: ", ex.ToString()));
            }
        }
        public void FillObjectFilterProperty()
        {
            try
            {
                // Call after ObjectLevel changes. A row's CondType setter rebuilds its attribute
                // list only when the value differs, so rows already on the current type are left
                // alone.
                if (_barcodeLayouts != null && FileNameCollection != null)
                {
                    foreach (BarcodeFileNameItemViewModel barcodeFileNameItemViewModel in FileNameCollection)
                    {
                        barcodeFileNameItemViewModel.CondType = CondType;
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeContentCollectionGridViewModel->SetAttributeListByObjectFilter: ", ex.ToString()));
            }
        }

        private void FileNameCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
        }
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a row of this list removes nothing, but the list is still
                // renumbered.
                FileNameCollection.Remove(sender as BarcodeFileNameItemViewModel);
                // Renumbering closes the gap: removing the second of rows 1, 2, 3 leaves two rows
                // numbered 1 and 2.
                RefreshNumber();
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameCollectionViewModel->OnRemoveRowMethod: ", ex.ToString()));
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
                // The new part starts from an empty record, then gets the layout's name and LNum
                // and attribute type 1. Its SequenceNum is one past the current count, so with
                // three rows it gets 4.
                BarcodeFileNameAttr fileNameAttr = new BarcodeFileNameAttr(_sqlConnect);
                fileNameAttr.ReadEmptyFields();
                fileNameAttr.AttributeType = 1;
                fileNameAttr.Name = _name;
                fileNameAttr.LNum = _barcodeLayouts.LNum;
                fileNameAttr.SequenceNum = FileNameCollection.Count + 1;

                BarcodeFileNameItemViewModel barcodeFileName = null;
                barcodeFileName = new BarcodeFileNameItemViewModel(fileNameAttr, CondType);
                barcodeFileName.OnAddNewRow += OnAddNewRowMethod;
                barcodeFileName.OnRemoveRow += OnRemoveRowMethod;
                barcodeFileName.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                barcodeFileName.OnArrowDownButtonClick += ArrowDownButtonClickEvent;

                // Adding fires CollectionChanged, which marks the grid as changed.
                FileNameCollection.Add(barcodeFileName);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameCollectionViewModel->AddNewItem: ", ex.ToString()));
            }
        }
        protected override bool GetDataChanged()
        {
            // The grid counts as changed when the base flag is set or, failing that, when any row
            // reports DataChanged; the loop stops at the first changed row.
            bool dataChanged = base.GetDataChanged();
            if (!dataChanged)
            {
                if (FileNameCollection != null)
                {
                    foreach (BarcodeFileNameItemViewModel boderFileName in FileNameCollection)
                    {
                        dataChanged = boderFileName.DataChanged;
                        if (dataChanged)
                            break;
                    }
                }
            }
            return dataChanged;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // No single record stands behind this grid; the rows are written through SaveAs.
            return null;
        }
        /// <summary>
        /// Every row is inserted under the new name, so the whole set is written even if only one
        /// row changed. Returns false when a row could not be written.
        /// </summary>
        public bool SaveAs(string principleName)
        {
            bool retVal = true;
            try
            {
                // A failing row does not stop the loop, so the other rows are still written;
                // DataChanged is cleared even when some row returned false.
                foreach (BarcodeFileNameItemViewModel barcodeFileName in FileNameCollection)
                {
                    if (!barcodeFileName.SaveAs(principleName))
                    {
                        retVal = false;
                    }
                }
                DataChanged = false;
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameCollectionViewModel->SaveAs: ", ex.ToString()));
                retVal = false;
            }
            return retVal;
        }
        private void RefreshNumber()
        {
            try
            {
                // Writes 1-based positions into each row's Number, which sets its SequenceNum, so
                // the saved order follows the list order.
                for (int i = 0; i < _fileNameCollection.Count; ++i)
                {
                    _fileNameCollection[i].Number = Convert.ToString(i + 1);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imosCoder, ex, string.Format("BarcodeFileNameCollectionViewModel->RefreshNumber: ", ex.ToString()));
            }
        }

        public override object GetCopyPasteValue()
        {
            // Concatenating with an empty list only presents the rows as a sequence of objects for
            // the copy helper.
            return WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(FileNameCollection.Concat(new List<object>()));
        }

        public override void SetCopyPasteValue(object value)
        {
            IUIDispatcher uIDispatcher = new UIDispatcher();
            // The paste runs later on the UI dispatcher, so the list is resized and filled after
            // this method has returned.
            uIDispatcher?.Dispatcher.BeginInvoke(new Action(() =>
            {
                var dict = value as Dictionary<string, object>;
                if (dict != null && FileNameCollection != null)
                {
                    var count = dict.Count; // die Anzahl der Elementen in einem dict
                    // The list is sized to one row per pasted entry. Pasting 3 entries onto 5 rows
                    // removes the last two, and pasting onto 1 row adds two through AddNewItem.
                    var itemIndex = FileNameCollection.Count;

                    // löschen der überflüssigen Einträge
                    while (itemIndex > count)
                    {
                        // Rows are taken from the end without the remove event or renumbering, so
                        // the leading rows keep their existing numbers.
                        FileNameCollection.RemoveAt(itemIndex - 1);
                        itemIndex = FileNameCollection.Count;
                    }

                    // hinzufügung fehlende Einträge
                    itemIndex = FileNameCollection.Count;
                    // AddNewItem logs and swallows failures, so a call that adds no row ends the
                    // paste here.
                    while (itemIndex < count)
                    {
                        AddNewItem();
                        if (FileNameCollection.Count == itemIndex)
                            return;
                        itemIndex = FileNameCollection.Count;
                    }

                    // Values are applied only once the counts match; the rows are passed as a
                    // factory, so the helper reads the list as it stands after the resizing.
                    WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, () => FileNameCollection.Concat(new List<object>()));
                }
            }
            ));
        }

        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            BarcodeFileNameItemViewModel viewModel = sender as BarcodeFileNameItemViewModel;
            if (viewModel != null)
            {
                // A row that is not found gives -1 and, like the first row, is not moved.
                int index = _fileNameCollection.IndexOf(viewModel);
                if (index > 0)
                {
                    int indexPrevious = index - 1;
                    BarcodeFileNameItemViewModel viewModelPrevious = _fileNameCollection[indexPrevious];

                    // Swaps the row with its predecessor through the indexer, which fires
                    // CollectionChanged. The broker message asks the grid to rebind and is skipped
                    // when no broker is set.
                    _fileNameCollection[index] = viewModelPrevious;
                    _fileNameCollection[indexPrevious] = viewModel;

                    RefreshNumber();
                    _messageBroker?.Receive<IDocmanFileNameGridRebindMessage>(new DocmanFileNameGridRebindMessage());
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            BarcodeFileNameItemViewModel viewModel = sender as BarcodeFileNameItemViewModel;

            if (viewModel != null)
            {
                int index = _fileNameCollection.IndexOf(viewModel);
                // The last row is not moved.
                if (index < _fileNameCollection.Count - 1)
                {
                    int indexNext = index + 1;
                    BarcodeFileNameItemViewModel viewModelNext = _fileNameCollection[indexNext];

                    // The same swap as ArrowUpButtonClickEvent, but with the following row.
                    _fileNameCollection[index] = viewModelNext;
                    _fileNameCollection[indexNext] = viewModel;

                    RefreshNumber();
                    _messageBroker?.Receive<IDocmanFileNameGridRebindMessage>(new DocmanFileNameGridRebindMessage());
                    DataChanged = true;
                }
            }
        }
    }
}

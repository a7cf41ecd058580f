/*
 * Loads the layout rows stored under one name into an observable collection of item view models,
 * keeps them numbered and flagged as changed as rows come and go, and writes them back under a
 * given name. The constructor fills the collection and then subscribes to its CollectionChanged
 * event. The handler disposes removed rows, sets DataChanged and calls Clean, which renumbers LNum
 * from 1 and cleans each row. CreateNew, Duplicate, Remove and SetCopyPasteValue all change
 * RowCollection, so they all pass through that handler. Deinitialize detaches the handler and
 * disposes every row.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Mem;
using imos.MVVMHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using DocmanLayouts = imos.Data.Model.Basisdaten.DocmanLayouts;
using DocmanLayoutsCollection = imos.Data.Model.Basisdaten.DocmanLayoutsCollection;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Supplies translated labels, each looked up by text number with a German fallback.
    /// </summary>
    public class DocmanLayoutsTranslatePropertyGridViewModel : ViewModelBaseTranslate
    {
        public string LNum => Translate(25043, "Nr.");
        public string LName => Translate(25044, "Layoutname");
        public string Comment => Translate(25045, "Beschreibung");
    }

    public class DocmanLayoutsPropertyGridViewModel : GridRowItemViewModel
    {
        private bool _enabled = true;
        private DocmanPossibleViewsDataMem _docmanPossibleViewsDataMem;
        private DocmanFunctionsDataMem _docmanFunctionsDataMem;
        private ObservableCollection<DocmanLayoutsItemViewModel> _rowCollection;

        /// <summary>
        /// Created on first read; the same instance is passed to every row that FillPropertyGrid
        /// and CreateNew build, unless the setter replaces it.
        /// </summary>
        public DocmanPossibleViewsDataMem DocmanPossibleViewsDataMem  {  get  { return _docmanPossibleViewsDataMem ?? (_docmanPossibleViewsDataMem = new DocmanPossibleViewsDataMem()); }  set  { _docmanPossibleViewsDataMem = value; }  }
        public DocmanFunctionsDataMem DocmanFunctionsDataMem  {  get  { return _docmanFunctionsDataMem ?? (_docmanFunctionsDataMem = new DocmanFunctionsDataMem()); }   set   { _docmanFunctionsDataMem = value; }  }


        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public ObservableCollection<DocmanLayoutsItemViewModel> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }


        /// <summary>
        /// Returns a new list, so adding to or removing from the result leaves RowCollection
        /// untouched.
        /// </summary>
        public IList<GridRowItemViewModel> ListProperties()
        {
            return new List<GridRowItemViewModel>(RowCollection);
        }

        public DocmanLayoutsPropertyGridViewModel(string name)
        {
            Name = name;
            // Subscribes only after the fill, to the collection FillPropertyGrid just assigned; a
            // later assignment to RowCollection would not carry this subscription.
            FillPropertyGrid(name);
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }
        }

        private void RowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Clean();
        }

        /// <summary>
        /// Builds an empty record under this grid's Name and adds it to RowCollection; the
        /// collection handler then renumbers it as the last row.
        /// </summary>
        public DocmanLayoutsItemViewModel CreateNew()
        {
            DocmanLayouts dataItem = new DocmanLayouts(_sqlConnect);
            dataItem.ReadEmptyFields();
            dataItem.Name = Name;

            // If the possible-views list is empty, LName keeps whatever ReadEmptyFields set.
            var tmp = DocmanPossibleViewsDataMem.GetLNameDataList().FirstOrDefault();
            if (tmp != null)
            {
                dataItem.LName = tmp.Name;
            }

            DocmanLayoutsItemViewModel newItem = new DocmanLayoutsItemViewModel(this, dataItem, DocmanPossibleViewsDataMem, DocmanFunctionsDataMem);
            RowCollection.Add(newItem);
            return newItem;
        }

        /// <summary>
        /// Appends a new row and copies the child's values into it, so the copy ends up after all
        /// existing rows.
        /// </summary>
        public void Duplicate(DocmanLayoutsItemViewModel child)
        {
            var v = child.GetCopyPasteValue();
            CreateNew().SetCopyPasteValue(v);
        }

        public void Remove(DocmanLayoutsItemViewModel child)
        {
            _ = _rowCollection.Remove(child);
        }

        /// <summary>
        /// Example: after the middle row of three is removed, the two remaining rows get LNum 1 and
        /// 2.
        /// </summary>
        private void Clean()
        {
            int lnum = 1;
            foreach (DocmanLayoutsItemViewModel row in RowCollection)
            {
                row.LNum = lnum++;
                row.Clean();
            }
        }

        private void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // OldItems is filled for removed or replaced rows, and those view models are disposed
            // here.
            if (e.OldItems != null)
            {
                foreach (var x in e.OldItems)
                {
                    (x as GridRowItemViewModel).Dispose();
                }
            }

            DataChanged = true;
            Clean();
        }

        #region Abstract methods

        /// <summary>
        /// Rows are added to a local list before assignment, so loading raises no CollectionChanged
        /// and does not set DataChanged.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            ObservableCollection<DocmanLayoutsItemViewModel> list = new ObservableCollection<DocmanLayoutsItemViewModel>();

            DocmanLayoutsCollection rowItems = new DocmanLayoutsCollection(_sqlConnect);
            foreach (IDocmanLayouts data in rowItems.GetimosDataCollectionByName(name))
            {
                DocmanLayoutsItemViewModel rowItem = new DocmanLayoutsItemViewModel(this, data, DocmanPossibleViewsDataMem, DocmanFunctionsDataMem);
                list.Add(rowItem);
            }
            RowCollection = list;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        #endregion


        /// <summary>
        /// Stops at the first row that reports a change; an empty collection gives false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool res = false;
            foreach (var item in RowCollection)
            {
                if (((ViewModelBase)item).DataChanged)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }


        public bool SaveAsData(string name)
        {
            bool ok = true;
            try
            {
                // Renumbering first makes the saved LNum values run 1, 2, 3… in collection order.
                Clean();
                foreach (DocmanLayoutsItemViewModel item in RowCollection)
                {
                    // Each row is saved under the given name, which can differ from this grid's
                    // Name.
                    item.SaveAs(name);
                }
                DataChanged = false;
            }
            catch (System.Exception ex)
            {
                // The failure is logged with the target name and then rethrown, so DataChanged
                // keeps its earlier value.
                imosLogging.Log(CoderE.DbBackupDataCollectionV2, ex, string.Format("DocmanLayouts {0} save failed!", name));
                throw ex;
            }

            if (!ok)
            {
                DataChanged = true;
            }
            return ok;
        }

        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(RowCollection);
        }

        public override void SetCopyPasteValue(object value)
        {
            if (value is Dictionary<string, object> dict)
            {
                if (RowCollection != null)
                {
                    // Count is read again after each removal, so rows are cut from the end until
                    // there are as many rows as entries; for example, 5 rows and 3 entries removes
                    // indexes 4 and 3.
                    for (int i = RowCollection.Count; i > dict.Count; i = RowCollection.Count)
                    {
                        RowCollection.RemoveAt(i - 1);
                    }

                    // Appends rows through CreateNew until the count matches, so every row is
                    // ready before the values are written by row id.
                    for (int i = RowCollection.Count; i < dict.Count; i = RowCollection.Count)
                    {
                        CreateNew();
                    }
                    CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, () => { return RowCollection; });
                }
            }
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            // The handler is detached before the rows are disposed, releasing the collection's
            // reference to this view model.
            _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;

            foreach (var item in RowCollection)
            {
                item.Dispose();
            }
        }
    }
}

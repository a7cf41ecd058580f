/*
 * Keeps an editable list of row view models for the dimension objects of one dimension chain,
 * loaded through a DimObjectCollection over the SQL connection. FillPropertyGrid or
 * RefreshDimObjectList rebuilds RowCollection from the database, and each row's add and remove
 * events are wired back to this list so a row can add or delete rows. A CollectionChanged handler
 * sets change flags and renumbers the rows in order. Insert or IdentityInsert writes every row and
 * then clears all change flags, and Deinitialize disposes the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.ViewModel;
using WPFFramework.Services;
using WPFFramework.HelperClassen;
using imos.Data.Model.Dimensioning;
using imos.Data;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DimObjectListPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// The chain whose Id scopes loading, new rows and deletion; AddNewDimObject and
        /// IdentityInsert read its Id directly, so they need it to be non-null.
        /// </summary>
        protected IDimChain _dimChain;
        private ObservableCollection<DimObjectItemPropertyGridViewModel> _rowCollection;
        private DimObjectItemPropertyGridViewModel _rowSelected;
        /// <summary>
        /// The full sorted list comes from the enum helper once at construction; the inner-contour
        /// list holds only its entries with Index 15, and is empty if there are none.
        /// </summary>
        private ObservableCollection<DataListElement> _dimPointsList;
        private ObservableCollection<DataListElement> _dimPointsInnerContourList;
        private bool _enabled = true;
        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                SetProperty(ref _enabled, value, () => Enabled);
            }
        }
        /// <summary>
        /// Unlike Enabled, this setter raises no change notification, so RefreshDimObjectList
        /// raises it explicitly after rebuilding.
        /// </summary>
        public ObservableCollection<DimObjectItemPropertyGridViewModel> RowCollection
        {
            get
            {
                return _rowCollection;
            }
            set
            {
                _rowCollection = value;
            }
        }
        public DimObjectItemPropertyGridViewModel RowSelected
        {
            get
            {
                return _rowSelected;
            }
            set
            {
                _rowSelected = value;
            }
        }

        /// <summary>
        /// Each row receives this method as a delegate, so the choice between the two lists is made
        /// each time a row invokes it rather than once when the row is created. A chain Position of
        /// 14 selects the reduced list, and any other Position or a null chain selects the full
        /// list.
        /// </summary>
        public ObservableCollection<DataListElement> GetDimPointsList()
        {
            if (_dimChain != null && _dimChain.Position == 14) //EP - Inner
            { return _dimPointsInnerContourList; }
            return _dimPointsList;
        }
        public DimObjectListPropertyGridViewModel(ISQLConnect sqlConnect, IDimChain dimChain)
        {
            _sqlConnect = sqlConnect;
            _dimChain = dimChain;
            _dimPointsList = ImosEnumHelper.GetSortedEnumList(EnumListType.DimPoints);
            _dimPointsInnerContourList = new ObservableCollection<DataListElement>(_dimPointsList.Where(item => item.Index == 15));
        }

        /// <summary>
        /// The handler is detached first so that nulling the slots and clearing the list do not
        /// mark changes or renumber rows that are being disposed.
        /// </summary>
        private void DestroyRowCollection()
        {
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;

                for (int i = 0; i < _rowCollection.Count; i++)
                {
                    if (_rowCollection[i] != null)
                    {
                        _rowCollection[i].Dispose();
                        _rowCollection[i] = null;
                    }
                }

                if (_rowCollection.Count > 0)
                    _rowCollection.Clear();
                _rowCollection = null;
            }
        }

        protected override void Deinitialize()
        {
            DestroyRowCollection();

            base.Deinitialize();
        }


        /// <summary>
        /// Detaches the handler from any previous collection so its later edits no longer affect
        /// this view model. If _dimChain is null, RowCollection ends up null.
        /// </summary>
        private void FillDimObjectList()
        {
           
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;

                _rowCollection = null;
            }

            if (_dimChain != null)
            {

                var dimObjectCollection = new DimObjectCollection(_sqlConnect);
                // Rows are built and wired before the handler is attached, so loading from the
                // database does not mark them as changed.
                ObservableCollection<DimObjectItemPropertyGridViewModel> rowCollection = new ObservableCollection<DimObjectItemPropertyGridViewModel>(dimObjectCollection.GetimosDataCollection(_dimChain.Id).Select(item =>
                {
                    var result = new DimObjectItemPropertyGridViewModel(item, GetDimPointsList);
                    result.OnAddNewRow += OnAddNewRowMethod;
                    result.OnRemoveRow += OnRemoveRowMethod;
                    return result;
                    }));

           

                _rowCollection = rowCollection;
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }

          
        }

        /// <summary>
        /// Returns false when there is no collection or it is empty, otherwise true as soon as any
        /// row's points differ from the given value.
        /// </summary>
        public bool AnyDimPointsNotEqual(int dimPoints)
        {
            var result = false;
            if (RowCollection != null)
                result = RowCollection.Any(item => !item.DimPointsEquals(dimPoints));
            return result;
        }

        /// <summary>
        /// The Remove raised here marks the list as changed and renumbers the remaining rows.
        /// </summary>
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            RowCollection.Remove(sender as DimObjectItemPropertyGridViewModel);
        }

        /// <summary>
        /// Add marks each new row as changed and Remove marks the list itself as changed. Other
        /// actions such as Replace, Move or Reset only renumber. For example, removing the second
        /// of three rows renumbers the other two to 0 and 1.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e != null)
            {
                NotifyCollectionChangedAction action = e.Action;
                switch (action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (var item in e.NewItems)
                        {
                            (item as DimObjectItemPropertyGridViewModel).SetChange(true);
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        SetChange(true);
                        break;
                }
                RefreshNumbers();
            }
        }

        public void RefreshDimObjectList()
        {
            FillDimObjectList();

            OnPropertyChanged(() => RowCollection);
        }

        public void RefreshDimPointsLists()
        {
            if (RowCollection != null)
            {
                foreach (var item in RowCollection)
                {
                    item.RefreshDimPointsList();
                }
            }
        }


        //EH add new Row
        private void OnAddNewRowMethod(object sender, System.EventArgs e)
        {
            this.AddNewDimObject();
        }

        /// <summary>
        /// The name argument is ignored; the list depends only on the chain.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            FillDimObjectList();
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Numbers are zero-based and sequential, and rows without a DimObject are skipped without
        /// using a number. Rows A, one with a null DimObject, and B get A=0 and B=1.
        /// </summary>
        private void RefreshNumbers()
        {
            int i = 0;
            foreach (DimObjectItemPropertyGridViewModel item in RowCollection)
            {
                if (item.DimObject != null)
                {
                    item.DimObject.Nr = i++;
                    item.RefreshNr();
                }
            }
        }

        /// <summary>
        /// Does nothing while there is no collection. The new object gets Id 0 and the current
        /// chain's Id. Adding it fires the handler, which marks the row as changed and gives it the
        /// next number.
        /// </summary>
        public void AddNewDimObject()
        {
            if (_rowCollection != null)
            {
                var newDimObject = new DimObject(_sqlConnect);
                newDimObject.ReadEmptyFields();
                newDimObject.Id = 0;
                newDimObject.Chain_Id = _dimChain.Id;
                DimObjectItemPropertyGridViewModel dimObjectItem = new DimObjectItemPropertyGridViewModel(newDimObject, GetDimPointsList);
                dimObjectItem.OnAddNewRow += OnAddNewRowMethod;
                dimObjectItem.OnRemoveRow += OnRemoveRowMethod;
                _rowCollection.Add(dimObjectItem);
            }
        }

        public void ClearRowCollection()
        {
            if (_rowCollection != null)
                _rowCollection.Clear();
        }

        /// <summary>
        /// Reports a change if the base reports one or if any row is flagged.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool result = base.GetDataChanged();
            if (RowCollection != null)
                result = result || RowCollection.Any(item => item.DataChanged);

            return result;
        }

        /// <summary>
        /// Setting true only flags this list, while setting false also clears every row so the
        /// whole grid reads as unchanged after a save.
        /// </summary>
        public override void SetChange(bool change)
        {
            base.SetChange(change);
            DataChanged = change;
            if (change == false && _rowCollection != null)
            {
                foreach (var item in _rowCollection)
                {
                    item.SetChange(change);
                }
            }
        }

        public void SetChainId(int value)
        {
            if (_rowCollection != null)
            {
                foreach (var item in _rowCollection)
                {
                    item.SetChainId(value);
                }
            }
        }
        /// <summary>
        /// set identity insert on true and insert data in database
        /// it is necessary because rowId is primary key
        /// deletes all connected entries before insert
        /// </summary>
        public void IdentityInsert()
        {
            // The chain's rows are deleted in the database before the current rows are written
            // back, so the stored chain ends up holding exactly the rows in the list.
            if (_rowCollection != null)
            {
                DimObjectCollection.DeleteAll(_sqlConnect, _dimChain.Id);

                foreach (var item in _rowCollection)
                {                 
                    item.IdentityInsert();
                }
                SetChange(false);
            }
        }

        /// <summary>
        /// Uses the given chain_id rather than _dimChain.Id and deletes nothing beforehand, so it
        /// suits a chain whose rows are not yet stored.
        /// </summary>
        public void Insert(int chain_id)
        {
            if (_rowCollection != null)
            {
                foreach (var item in _rowCollection)
                {
                    item.Insert(chain_id);
                }
                SetChange(false);
            }
        }

        /// <summary>
        /// Returns whatever DeleteAll returns for the chain, without needing an instance.
        /// </summary>
        public static int DeleteData(ISQLConnect sqlConnect, int chain_id)
        {
            return DimObjectCollection.DeleteAll(sqlConnect, chain_id);
        }

        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(RowCollection);
        }

        /// <summary>
        /// The loops re-read Count on every pass. They first trim rows from the end down to the
        /// dictionary's size, then add new rows up to that size, and only then copy the values. For
        /// example, 5 rows and 3 entries removes indices 4 and 3, while 1 row and 3 entries adds
        /// two rows.
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            var dict = value as Dictionary<string, object>;
            if (dict != null && RowCollection != null)
            {
                for (int i = RowCollection.Count; i > dict.Count; i = RowCollection.Count)
                {
                    RowCollection.RemoveAt(i - 1);
                }

                for (int i = RowCollection.Count; i < dict.Count; i = RowCollection.Count)
                {
                    AddNewDimObject();
                }

                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, () => RowCollection);
            }
        }
    }
}

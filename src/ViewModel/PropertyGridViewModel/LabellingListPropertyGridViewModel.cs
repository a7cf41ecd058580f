/*
 * Shows the labelling rows of one labelling prim as an editable grid. FillPropertyGrid stores the
 * name and loads the rows from LabellingCollection. Each row is wrapped in a
 * LabellingItemPropertyGridViewModel whose add, remove, duplicate and favourite events are routed
 * back here. A CollectionChanged handler marks added rows and removals as changed, and
 * GetDataChanged combines the grid's flag with every row's. Update deletes all stored rows for the
 * name and re-inserts the current ones numbered from 1, while SaveAs inserts them under a new
 * name.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Labelling;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Supplies the grid's captions; each one passes a numeric id and a default text to Translate.
    /// </summary>
    public class LabellingTranslationPropertyGridViewModel : ViewModelBaseTranslate
    {
        public string Description { get { return Translate(1220, "Beschreibung"); } }

        public string ObjectType { get { return Translate(3903, "Objekttyp"); } }

        public string Function { get { return Translate(6275, "Funktion"); } }

        public string Condition { get { return Translate(3904, "Condition"); } }

        public string Position { get { return Translate(3905, "Position"); } }

        public string RefPoint { get { return Translate(3906, "Referenzpunkt"); } }

        public string OffsetX { get { return Translate(3907, "Offset X"); } }

        public string OffsetY { get { return Translate(3908, "Offset Y"); } }

        public string DWG_Block { get { return Translate(3909, "DWG-Block"); } }
    }

    public class LabellingListPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Supplied by the constructor. FillLabellingList reads the rows by its Name, not by _name.
        /// </summary>
        protected ILabellingPrim _labellingPrim = null;
        /// <summary>
        /// Set by FillPropertyGrid and given to every new row and to DeleteAll in Update; null
        /// until FillPropertyGrid runs.
        /// </summary>
        protected string _name = null;

        public event EventHandler OnFavoriteClick;
        protected void LabellingList_OnFavoritClick(object sender, EventArgs e)
        {
            if (OnFavoriteClick != null)
            {
                OnFavoriteClick(sender, e);
            }
        }


        /// <summary>
        /// SetEnabled writes the field directly and raises the notification itself.
        /// </summary>
        private bool _enabled = true;
        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value, () => Enabled); }
        }

        /// <summary>
        /// Null until FillLabellingList runs with a non-null prim, and several methods treat null
        /// as nothing to do. Only FillLabellingList attaches the CollectionChanged handler; this
        /// setter neither hooks it nor notifies.
        /// </summary>
        private ObservableCollection<LabellingItemPropertyGridViewModel> _rowCollection = null;
        public ObservableCollection<LabellingItemPropertyGridViewModel> RowCollection
        {
            get { return _rowCollection; }
            set { _rowCollection = value; }
        }

        private LabellingItemPropertyGridViewModel _rowSelected = null;
        public LabellingItemPropertyGridViewModel RowSelected
        {
            get { return _rowSelected; }
            set { _rowSelected = value; }
        }


        /// <summary>
        /// Loads no rows. Until FillPropertyGrid is called, RowCollection stays null and
        /// AddNewRawMat returns null.
        /// </summary>
        public LabellingListPropertyGridViewModel(ISQLConnect sqlConnect, ILabellingPrim labellingPrim)
        {
            _sqlConnect = sqlConnect;
            _labellingPrim = labellingPrim;

        }

        /// <summary>
        /// The handler is detached before the rows are disposed, nulled and cleared, so none of
        /// these changes reaches _rowCollection_CollectionChanged.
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
                {
                    _rowCollection.Clear();
                }

                _rowCollection = null;
            }
        }

        protected override void Deinitialize()
        {
            DestroyRowCollection();

            base.Deinitialize();
        }

        private void FillLabellingList()
        {
            // The previous collection is detached from the handler before a new one replaces it.
            if (_rowCollection != null)
            {
                _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                _rowCollection = null;
            }

            // With a null prim, _rowCollection stays null after this call.
            if (_labellingPrim != null)
            {
                LabellingCollection laCol = new LabellingCollection(_sqlConnect);
                IEnumerable<ILabelling> collection = laCol.GetimosDataCollection(_labellingPrim.Name);

                // Rows keep the order of the sequence, and each gets the same four event hooks as
                // in AddNewRawMat.
                _rowCollection = new ObservableCollection<LabellingItemPropertyGridViewModel>(collection.Select((ILabelling item) =>
                {
                    LabellingItemPropertyGridViewModel res = new LabellingItemPropertyGridViewModel(item);
                    res.OnAddNewRow += OnAddNewRowMethod;
                    res.OnRemoveRow += OnRemoveRowMethod;
                    res.OnDuplicateRow += OnDuplicateRowMethod;
                    res.OnFavoritClick += LabellingList_OnFavoritClick;

                    return res;
                }));

                // The handler is attached only after the loaded rows are in, so loading marks none
                // of them changed.
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // Removing raises a Remove change, which marks the grid changed through the handler.
            RowCollection.Remove(sender as LabellingItemPropertyGridViewModel);
        }

        private void OnDuplicateRowMethod(object sender, EventArgs e)
        {
            // A sender that is not a row is ignored.
            LabellingItemPropertyGridViewModel lilabel = sender as LabellingItemPropertyGridViewModel;
            if (lilabel != null)
            {
                // The copy is appended at the end, not after its source. The Add first marks the
                // empty row changed, then the source row's copy-paste values are written into it.
                LabellingItemPropertyGridViewModel newrow = AddNewRawMat();
                if (newrow != null)
                {
                    object valuesOfMouldingDuplicateItem = lilabel.GetCopyPasteValue();
                    newrow.SetCopyPasteValue(valuesOfMouldingDuplicateItem);
                }
            }
        }

        /// <summary>
        /// Add marks each new row changed. Remove marks the whole grid changed, because a removed
        /// row can no longer report its own flag. Replace, Move and Reset are not acted on.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e != null)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (object added in e.NewItems)
                        {
                            LabellingItemPropertyGridViewModel vm = added as LabellingItemPropertyGridViewModel;
                            vm.SetChange(true);
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        SetChange(true);
                        break;

                    default:

                        break;
                }
            }
        }

        /// <summary>
        /// Reloads from the database, replacing every row view model and so dropping unsaved edits.
        /// The view is then notified explicitly, since the RowCollection setter does not do it.
        /// </summary>
        public void RefreshLabellingList()
        {
            FillLabellingList();
            OnPropertyChanged(() => RowCollection);
       }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
                AddNewRawMat();
        }

        /// <summary>
        /// Loading uses the prim's Name, while the stored name is used for new rows and for Update.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            _name = name;
            FillLabellingList();
        }

        /// <summary>
        /// No single database item stands behind the list.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Returns null when no rows are loaded. Otherwise it builds a row with empty fields and
        /// the stored name and hooks it like the loaded rows. Adding it makes the handler mark it
        /// changed.
        /// </summary>
        public LabellingItemPropertyGridViewModel AddNewRawMat()
        {
            LabellingItemPropertyGridViewModel res = null;
            if (_rowCollection != null)
            {
                Labelling newrow = new Labelling(_sqlConnect);
                newrow.ReadEmptyFields();
                newrow.Name = _name;
                res = new LabellingItemPropertyGridViewModel(newrow);
                res.OnAddNewRow += OnAddNewRowMethod;
                res.OnRemoveRow += OnRemoveRowMethod;
                res.OnDuplicateRow += OnDuplicateRowMethod;
                res.OnFavoritClick += LabellingList_OnFavoritClick;

                _rowCollection.Add(res);
            }

            return res;
        }

        /// <summary>
        /// Example: with the grid's flag false and one of three rows changed, the result is true.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool res = base.GetDataChanged();
            if (RowCollection != null)
            {
                res = res || RowCollection.Any((LabellingItemPropertyGridViewModel item) =>
                {
                    return item.DataChanged;
                });
            }
            return res;
        }

        /// <summary>
        /// True only marks the grid. False also clears every row, which Update and SaveAs rely on
        /// after writing.
        /// </summary>
        public override void SetChange(bool change)
        {
            base.SetChange(change);

            DataChanged = change;

            if (change == false)
            {
                foreach (LabellingItemPropertyGridViewModel item in RowCollection)
                {
                    item.SetChange(change);
                }
            }
        }

        /// <summary>
        /// The stored rows for the name are replaced by the current ones, renumbered without gaps.
        /// For example, after removing the second of three rows, the remaining two are saved as
        /// numbers 1 and 2.
        /// </summary>
        public void Update()
        {
            if (_rowCollection != null)
            {
                LabellingCollection.DeleteAll(_sqlConnect, _name);
                int nr = 0;
                foreach (LabellingItemPropertyGridViewModel item in RowCollection)
                {
                    item.SetLabellingNr(++nr);
                    item.Insert();
                }
                SetChange(false);
            }
        }

        /// <summary>
        /// Unlike Update, it deletes nothing stored under newName before inserting.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_rowCollection != null)
            {
                int nr = 0;
                foreach (LabellingItemPropertyGridViewModel item in RowCollection)
                {
                    item.SetLabellingNr(++nr);
                    item.Insert(newName);
                }
                SetChange(false);
            }
        }

        /// <summary>
        /// Deletes every stored row under that name and returns DeleteAll's result.
        /// </summary>
        public static int DeleteData(ISQLConnect sqlConnect, string newName)
        {
            return LabellingCollection.DeleteAll(sqlConnect, newName);
        }

        public void SetEnabled(bool value)
        {
            _enabled = value;
            OnPropertyChanged(() => Enabled);
        }

        public override object GetCopyPasteValue()
        {
            // RowCollection is passed as it is.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(RowCollection, null);
        }

        public override void SetCopyPasteValue(object value)
        {
            Dictionary<string, object> dictionary = value as Dictionary<string, object>;
            if ((dictionary != null) && (RowCollection != null))
            {
                // Count is re-read on each pass, so rows come off the end until the counts match.
                // For example, 5 rows and 3 entries remove the last two, while 1 row and 3 entries
                // add two below.
                for (int i = RowCollection.Count; (i > dictionary.Count); i = RowCollection.Count)
                {
                    RowCollection.RemoveAt(i - 1);
                }
                for (int i = RowCollection.Count; (i < dictionary.Count); i = RowCollection.Count)
                {
                    AddNewRawMat();
                }
                // Values are applied only after the row count equals the number of dictionary
                // entries.
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dictionary, () => RowCollection, null);
            }
        }

    }
}

/*
 * Edits the list of raw-material rows stored for one material name and thickness. FillPropertyGrid
 * stores the name and ReadRawMatList loads the rows through CMSRawMatCollection, wrapping each in
 * a RawMatItemPropertyGridViewModel whose add and remove events feed back into this list. A
 * CollectionChanged handler sets change flags on added rows and on this grid after removals.
 * Update deletes the rows stored under the name and writes the current rows back with numbered
 * MatIds, while SaveAs writes them under a new name. Both first run ValidateCmsRawMaterial, which
 * drops invalid rows and warns once.
 */
using imos.Data;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class RawMatListPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Supplies producer, grain and thickness for new rows and for UpdateH; ReadRawMatList and
        /// AddNewRawMat read it directly, so they expect a material to be set.
        /// </summary>
        protected imos.Data.Model.Basisdaten.IMaterial _material;
        /// <summary>
        /// Name given to FillPropertyGrid; it is the key for reading and deleting stored rows and
        /// becomes MatId and ImosMatId of new rows.
        /// </summary>
        protected string _name;
        /// <summary>
        /// Null until a list has been read; ReadRawMatList replaces it with a new collection and
        /// DestroyRowCollection sets it back to null.
        /// </summary>
        private ObservableCollection<RawMatItemPropertyGridViewModel> _rowCollection;
        private RawMatItemPropertyGridViewModel _rowSelected;

        protected bool _isEnabled = true;

        public ObservableCollection<RawMatItemPropertyGridViewModel> RowCollection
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
        public RawMatItemPropertyGridViewModel RowSelected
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

        private bool _isGrainVisible = true;
        public bool IsGrainVisible
        {
            get
            {
                return _isGrainVisible;
            }
            set
            {
                // Setting the current value does nothing and raises no notification; a real change
                // pushes grain 0 (hidden) or 1 (shown) into every loaded row.
                if (value != _isGrainVisible)
                {
                    _isGrainVisible = value;
                    if (_rowCollection != null)
                    {
                        if (!_isGrainVisible)
                        {
                            foreach (RawMatItemPropertyGridViewModel rawMatItem in _rowCollection)
                            {
                                rawMatItem.SetGrain(0);
                            }
                        }
                        else
                        {
                            foreach (RawMatItemPropertyGridViewModel rawMatItem in _rowCollection)
                            {
                                rawMatItem.SetGrain(1);
                            }
                        }
                    }
                    OnPropertyChanged(() => IsGrainVisible);
                }
            }
        }

        public virtual bool Enabled
        {
            get { return _isEnabled; }
            set
            {
                SetProperty(ref _isEnabled, value, () => Enabled);
            }
        }

        /// <summary>
        /// Writes the field directly and raises the Enabled notification every time, even when the
        /// value is unchanged.
        /// </summary>
        public void SetEnabled(bool value)
        {
            _isEnabled = value;
            OnPropertyChanged(() => Enabled);
        }

        public RawMatListPropertyGridViewModel(ISQLConnect sqlConnect, imos.Data.Model.Basisdaten.IMaterial material)
        {
            _sqlConnect = sqlConnect;
            _material = material;
            // With a null material, grain stays visible; otherwise a Grain of 0 hides it and any
            // other value shows it.
            if (_material != null)
            {
                _isGrainVisible = _material.Grain != 0;
            }
        }

        /// <summary>
        /// Detaching the handler first keeps the null replacements and the Clear from reaching
        /// _rowCollection_CollectionChanged and setting change flags during teardown.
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

        private void ReadRawMatList()
        {
            var list = new CMSRawMatCollection(_sqlConnect).GetimosDataCollection(_name, _material.Thk);
            // A null result leaves the previous collection and its subscription untouched.
            if (list != null)
            {
                if (_rowCollection != null)
                {
                    // The old collection is detached so later changes to it no longer set this
                    // grid's change flag.
                    _rowCollection.CollectionChanged -= _rowCollection_CollectionChanged;
                }
                var collection = new ObservableCollection<RawMatItemPropertyGridViewModel>(list.Select(rawMatItem =>
                    {
                        // Each row is wired so it can ask this list to append a new row or remove
                        // itself.
                        var model = new RawMatItemPropertyGridViewModel(rawMatItem);
                        model.OnAddNewRow += OnAddNewRowMethod;
                        model.OnRemoveRow += OnRemoveRowMethod;
                        return model;
                    }
                ));
                // Building the collection from the list raises no CollectionChanged, and the
                // handler is attached only afterwards, so freshly loaded rows start unchanged.
                _rowCollection = collection;
                _rowCollection.CollectionChanged += _rowCollection_CollectionChanged;
            }
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // The Remove that follows reaches the collection handler, which sets this grid's
            // change flag.
            RowCollection.Remove(sender as RawMatItemPropertyGridViewModel);
        }

        private void _rowCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; Replace, Move and Reset change no flags.
            if (e != null)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        {
                            foreach (RawMatItemPropertyGridViewModel item in e.NewItems)
                            {
                                // Added rows are flagged individually, so GetDataChanged reports
                                // them through the row check.
                                item.SetChange(true);
                            }
                            break;
                        }
                    case NotifyCollectionChangedAction.Remove:
                        {
                            SetChange(true);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Rereads with the stored name; the notification is needed because ReadRawMatList swaps in
        /// a new collection instance the view must rebind to.
        /// </summary>
        public void RefreshRawMatList()
        {
            ReadRawMatList();
            OnPropertyChanged(() => RowCollection); ;
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewRawMat();
        }

        /// <summary>
        /// Reading the list here does not raise a RowCollection notification, unlike
        /// RefreshRawMatList.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            _name = name;
            ReadRawMatList();
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Does nothing before a list has been read. The new row gets a fresh Id, both ids set to
        /// the name, the material's producer and thickness, and grain normalised to 0 or 1, so a
        /// Grain of 2 becomes 1. Adding it raises an Add event, which flags the row as changed.
        /// </summary>
        public void AddNewRawMat()
        {
            if (_rowCollection != null)
            {
                var rawMat = new CMSRawMat(_sqlConnect);
                rawMat.ReadEmptyFields();
                rawMat.Id = Guid.NewGuid();
                rawMat.MatId = rawMat.ImosMatId = _name;
                rawMat.Producer = _material.Producer;
                rawMat.Grain = _material.Grain == 0 ? 0 : 1;
                rawMat.Prio = 0;
                rawMat.H = _material.Thk;
                rawMat.Cnt = 1000;
                rawMat.Mode = 1;
                var model = new RawMatItemPropertyGridViewModel(rawMat);
                model.OnAddNewRow += OnAddNewRowMethod;
                model.OnRemoveRow += OnRemoveRowMethod;
                _rowCollection.Add(model);
            }
        }

        protected override bool GetDataChanged()
        {
            // True if the base flag is set or any single row reports a change.
            bool result = base.GetDataChanged();
            if (RowCollection != null)
            {
                result = result || RowCollection.Any((item) => { return item.DataChanged; });
            }
            return result;
        }

        public override void SetChange(bool change)
        {
            base.SetChange(change);
            DataChanged = change;
            // Setting true flags only this grid; clearing also resets every row, and expects
            // RowCollection to be non-null.
            if (!change)
            {
                foreach (RawMatItemPropertyGridViewModel rawMatGrid in RowCollection)
                {
                    rawMatGrid.SetChange(change);
                }
            }
        }

        public void Update()
        {
            if (_rowCollection != null)
            {
                // Runs before the delete so rows failing validation are dropped and never
                // rewritten.
                ValidateCmsRawMaterial();
                //Delete all rawmats
                CMSRawMatCollection.Delete(_sqlConnect, _name);
                if (_rowCollection != null)
                {
                    using (IEnumerator<RawMatItemPropertyGridViewModel> rawMatEnumerator = RowCollection.GetEnumerator())
                    {
                        uint i = 0;
                        while (rawMatEnumerator.MoveNext())
                        {
                            if (rawMatEnumerator.Current != null && rawMatEnumerator.Current.CmsRawMaterial != null)
                            {
                                // The first position keeps ImosMatId as MatId; later positions
                                // append their index, so for ImosMatId "A" the rows become "A", "A
                                // (1)", "A (2)". The counter also advances past skipped null
                                // entries, so a null second row makes the third "A (2)".
                                rawMatEnumerator.Current.CmsRawMaterial.MatId = i == 0 ? rawMatEnumerator.Current.CmsRawMaterial.ImosMatId : string.Format("{0} ({1})", rawMatEnumerator.Current.CmsRawMaterial.ImosMatId, i);
                                rawMatEnumerator.Current.Update();
                            }
                            i++;
                        }
                    }
                }
                // Clears the flags on the grid and every row after writing.
                SetChange(false);
            }
        }

        /// <summary>
        /// Unlike Update, nothing stored under the old or new name is deleted first.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_rowCollection != null)
            {
                ValidateCmsRawMaterial();
                if (_rowCollection != null)
                {
                    using (IEnumerator<RawMatItemPropertyGridViewModel> rawMatEnumerator = RowCollection.GetEnumerator())
                    {
                        uint i = 0;
                        while (rawMatEnumerator.MoveNext())
                        {
                            if (rawMatEnumerator.Current != null && rawMatEnumerator.Current.CmsRawMaterial != null)
                            {
                                if (i == 0)
                                {
                                    rawMatEnumerator.Current.SaveAs(newName, null);
                                }
                                else
                                {
                                    // Rows after the first get the new name with their position
                                    // index, following the same numbering as Update.
                                    rawMatEnumerator.Current.SaveAs(newName, string.Format("{0} ({1})", newName, i));
                                }
                            }
                            i++;
                        }
                    }
                }
                SetChange(false);
            }
        }

        /// <summary>
        /// Copies the material's current thickness into H of every non-null row after a thickness
        /// change.
        /// </summary>
        public void UpdateH()
        {
            if (_rowCollection != null)
            {
                if (_material != null)
                {
                    using (IEnumerator<RawMatItemPropertyGridViewModel> rawMatEnumerator = RowCollection.GetEnumerator())
                    {
                        uint i = 0;
                        while (rawMatEnumerator.MoveNext())
                        {
                            if (rawMatEnumerator.Current != null && rawMatEnumerator.Current.CmsRawMaterial != null)
                            {
                                rawMatEnumerator.Current.CmsRawMaterial.H = _material.Thk;
                            }
                            i++;
                        }
                    }
                }
            }
        }

        public bool ValidateCmsRawMaterial()
        {
            var result = true;

            // Iterates over a snapshot because rows are removed from RowCollection inside the
            // loop.
            foreach (var item in RowCollection.ToArray())
            {
                if (!item.ValidateCmsRawMaterial())
                {
                    // Each removal raises a Remove event, which sets this grid's change flag.
                    RowCollection.Remove(item);
                    result = false;
                }
            }

            // The warning is shown once however many rows were dropped, and the notification lets
            // the view refresh the shortened list.
            if (!result)
            {
                var header = Translate(5742, "Speichern");
                var message = Translate(588, "Für mindestens ein Trägermaterial wurde keine Länge oder Breite angegeben.\nDie betreffenden Trägermatierialien werden deshalb nicht mit gespeichert.").Replace("\n", Environment.NewLine);
                var messageBox = new MessageBoxHelper(header, message, MessageBoxImage.Exclamation, null);
                messageBox.ShowOKBox();
                OnPropertyChanged(() => RowCollection);
            }

            // False when at least one row was removed.
            return result;
        }
    }
}

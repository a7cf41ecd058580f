/*
 * Backs an editable grid of profile rows that all share one profile name. Each row is a
 * ProfileItemPropertyGridViewModel loaded from the database, and every row's add, remove,
 * duplicate, THK-check and save-all events are wired back to this collection. Any change to the
 * row collection sets DataChanged and recomputes whether rows may be removed. Saving deletes every
 * stored row under the name and then writes the rows back one by one. The optional callbacks given
 * to the constructor are handed unchanged to every row and are cleared on teardown.
 */
using ElementManagerControl.Model;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ProfileCollectionGridViewModel : GridRowItemViewModel
    {
        /// <summary>
        /// The CollectionChanged handler is attached to the instance held at construction time, so
        /// a collection assigned later through ProfilItemCollection does not set DataChanged.
        /// </summary>
        private ObservableCollection<ProfileItemPropertyGridViewModel> _profilItemCollection = new ObservableCollection<ProfileItemPropertyGridViewModel>();

        public ObservableCollection<ProfileItemPropertyGridViewModel> ProfilItemCollection
        {
            get { return _profilItemCollection; }
            set { _profilItemCollection = value; }
        }

        private string _profilName = string.Empty;
        /// <summary>
        /// Callbacks passed through to every row created here; they are null when the name-only
        /// constructor is used.
        /// </summary>
        private Action<string> _refreshGeometryFkt;
        private Func<string, ImageSource> _getRenderImageFkt;

        protected bool _isEnabled = true;

        public ProfileCollectionGridViewModel(string profilName)
        {
            _profilName = profilName;
            // Rows are loaded before the CollectionChanged handler is attached, so the initial
            // Adds do not set DataChanged; FillPropertyGrid updates the remove buttons itself.
            FillPropertyGrid(profilName);

            if (_profilItemCollection != null)
            {
                _profilItemCollection.CollectionChanged += _profilItemCollection_CollectionChanged;
            }
        }

        public ProfileCollectionGridViewModel(string profilName, Action<string> refreshGeometryFkt, Func<string, ImageSource> getRenderImageFkt)
        {
            _profilName = profilName;
            _refreshGeometryFkt = refreshGeometryFkt;
            _getRenderImageFkt = getRenderImageFkt;
            FillPropertyGrid(profilName);

            if (_profilItemCollection != null)
            {
                _profilItemCollection.CollectionChanged += _profilItemCollection_CollectionChanged;
            }
        }

        /// <summary>
        /// Disposes each row and nulls its slot before clearing; once the handler is attached, each
        /// slot replacement and the final Clear raise CollectionChanged, which sets DataChanged.
        /// </summary>
        private void DestroyProfilItemCollection()
        {
            if (_profilItemCollection != null)
            {
                for (int i = 0; i < _profilItemCollection.Count; i++)
                {
                    if (_profilItemCollection[i] != null)
                    {
                        _profilItemCollection[i].Dispose();
                        _profilItemCollection[i] = null;
                    }
                }
                if (_profilItemCollection.Count > 0)
                {
                    _profilItemCollection.Clear();
                }
            }
        }
        /// <summary>
        /// Drops the row callbacks and disposes the rows before detaching the handler, so the row
        /// teardown still passes through _profilItemCollection_CollectionChanged.
        /// </summary>
        protected override void Deinitialize()
        {
            _refreshGeometryFkt = null;
            _getRenderImageFkt = null;
            DestroyProfilItemCollection();

			if(_profilItemCollection != null)
			{
                _profilItemCollection.CollectionChanged -= _profilItemCollection_CollectionChanged;
            }

            base.Deinitialize();
        }

        public void CreateNewProfil()
        {
            CreateNewProfil(null);
        }

        // Insert after
        private ProfileItemPropertyGridViewModel CreateNewProfil(ProfileItemPropertyGridViewModel insertAfter)
        {
            // The new row copies insertAfter when it is given, otherwise the last row, otherwise
            // it is created with a null template when the grid is empty.
            ProfileItemPropertyGridViewModel vmItem = null;
            ProfileItemPropertyGridViewModel templateItem = null;

            if (insertAfter != null)
            {
                templateItem = insertAfter;
            }
            else if (_profilItemCollection != null && _profilItemCollection.Count > 0)
            {
                templateItem = _profilItemCollection[_profilItemCollection.Count - 1];
            }

            vmItem = new ProfileItemPropertyGridViewModel(_profilName, _refreshGeometryFkt, _getRenderImageFkt);
            vmItem.CreateNewItemPropertyFrom(-1, templateItem);

            vmItem.IsExpanded = true;

            // Attach events
            vmItem.OnCheckThk += profilItem_OnCheckThk;
            // These are the same five handlers that FillPropertyGrid attaches, so new rows and
            // loaded rows behave alike.
            vmItem.OnSaveAllProfile += OnSaveAllProfileMethod;
            vmItem.OnAddNewRow += OnAddNewRowMethod;
            vmItem.OnRemoveRow += OnRemoveRowMethod;
            vmItem.OnDuplicateRow += OnDuplicateRowMethod;

            // Insert new item after given item.
            int index = insertAfter != null ? _profilItemCollection.IndexOf(insertAfter) : -1;
            // Example: duplicating the row at index 2 inserts the copy at index 3; when
            // insertAfter is null or is no longer in the collection, index is -1 and the row is
            // appended.
            if (index >= 0)
            {
                _profilItemCollection.Insert(++index, vmItem);
            }
            else
            {
                _profilItemCollection.Add(vmItem);
            }

            return vmItem;
        }

        /// <summary>
        /// Removing a row raises CollectionChanged, which sets DataChanged and recomputes the
        /// remove buttons.
        /// </summary>
        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            this.ProfilItemCollection.Remove(sender as ProfileItemPropertyGridViewModel);
        }

        /// <summary>
        /// The new row is appended at the end and copies the last row.
        /// </summary>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            CreateNewProfil();
        }

        /// <summary>
        /// The copy is placed directly below the row that raised the event.
        /// </summary>
        private void OnDuplicateRowMethod(object sender, EventArgs e)
        {
            ProfileItemPropertyGridViewModel item = sender as ProfileItemPropertyGridViewModel;

            if (item != null)
            {
                CreateNewProfil(item);
            }
        }

        /// <summary>
        /// Returns true when nothing is unsaved; otherwise it asks the user and returns false on No
        /// or SaveAsData's result on Yes, so a caller can stop when saving did not happen.
        /// </summary>
        private bool OnSaveAllProfileMethod()
        {
            bool canSave = false;

            if (DataChanged == true) // Modified and ready to save?
            {
                string strMsgText = Translate(10405, "Möchten Sie die vorgenommenen Änderungen speichern?");
                MessageBoxHelper msgBox = new MessageBoxHelper("", strMsgText, MessageBoxImage.Question);
                
                if (msgBox.ShowYesNoBox() == MessageBoxResult.Yes)
                {
                    canSave = SaveAsData(_profilName);
                }
            }
            else
            {
                canSave = true;
            }

            return canSave;
        }

        private void _profilItemCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
            UpdateIsRemoveButtonEnabled();
        }

        /// <summary>
        /// Removal is allowed only while more than one row exists: with one row every remove button
        /// is disabled, and with two or more all of them are enabled.
        /// </summary>
        private void UpdateIsRemoveButtonEnabled()
        {
            // We do not allow removing the last remaining undeletable profile THK!
            if (_profilItemCollection != null)
            {
                bool isEnabled = _profilItemCollection.Count > 1;

                foreach (ProfileItemPropertyGridViewModel item in _profilItemCollection)
                {
                    if (item != null)
                    {
                        item.IsRemoveButtonEnabled = isEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Reports a change when this view model's own flag is set or when any row reports one; the
        /// row loop is skipped once the own flag is true.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();
            if (dataChanged == false)
            {
                foreach (ProfileItemPropertyGridViewModel item in _profilItemCollection)
                {
                    if (item.DataChanged == true)
                    {
                        dataChanged = true;
                        break;
                    }
                }
            }
            return dataChanged;
        }

        /// <summary>
        /// Marks the whole profile write-protected as soon as any row's Profil has Sys set; rows
        /// with a null Profil count as not protected.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;

            // Sys is true?
            if (_profilItemCollection.Any(item => (item.Profil != null ? item.Profil.Sys : false) == true))
            {
                flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return flags;
        }

        /// <summary>
        /// Queries the stored rows for name first, then disposes the current rows, then builds one
        /// row per stored entry keyed by its Thk, attaching the same handlers as CreateNewProfil.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            IEnumerable<IProfil> profilItems = (new ProfilCollection(_sqlConnect)).GetimosDataCollection(name);

            DestroyProfilItemCollection();

            ProfileItemPropertyGridViewModel tmpPropertyValueItem = null;
            foreach (IProfil profilItem in profilItems)
            {
                tmpPropertyValueItem = new ProfileItemPropertyGridViewModel(name, profilItem.Thk, _refreshGeometryFkt, _getRenderImageFkt);

                // Attach events
                tmpPropertyValueItem.OnCheckThk += profilItem_OnCheckThk;
                tmpPropertyValueItem.OnSaveAllProfile += OnSaveAllProfileMethod;
                tmpPropertyValueItem.OnAddNewRow += OnAddNewRowMethod;
                tmpPropertyValueItem.OnRemoveRow += OnRemoveRowMethod;
                tmpPropertyValueItem.OnDuplicateRow += OnDuplicateRowMethod;

                ProfilItemCollection.Add(tmpPropertyValueItem);
            }

            UpdateIsRemoveButtonEnabled();
        }

        /// <summary>
        /// Returns false when any existing row already holds newThk, compared without regard to
        /// case, so "a" is rejected if a row holds "A".
        /// </summary>
        private bool profilItem_OnCheckThk(string newThk)
        {
            bool isOk = true;

            foreach (ProfileItemPropertyGridViewModel item in _profilItemCollection)
            {
                if (String.Compare(item.THK, newThk, true) == 0)
                {
                    isOk = false;
                    break;
                }
            }

            return isOk;
        }

        /// <summary>
        /// Replaces the stored profile: every row under name is deleted first, and then each row
        /// whose Thk is 0 or more is written back.
        /// </summary>
        public bool SaveAsData(string name)
        {
            bool ok = true;
            try
            {
                Profil.Delete(_sqlConnect, name, false);

                foreach (ProfileItemPropertyGridViewModel item in _profilItemCollection)
                {
                    // A row with a negative Thk is skipped and makes the result false, while the
                    // remaining rows are still written.
                    if (item.Profil.Thk >= 0)
                    {
                        item.SaveAs(name);
                    }
                    else
                    {
                        ok = false;
                    }
                }
                // Cleared here and set again below when a row was skipped, so only a complete save
                // leaves DataChanged false.
                DataChanged = false; // Saved!
            }
            catch (Exception e)
            {
                // The failure is logged and the exception is rethrown, which leaves DataChanged as
                // it was before the save.
                imosLogging.Log(CoderE.Error, e, string.Format("Profil {0} save failed!", name));
                throw e;
            }

            if (!ok)
            {
                string strError = Translate(968, "Fehler aufgetreten\n");
                string strMsgText = Translate(20588, "Einer der Profilhöhen ist ungültig.\n\rProfil konnte nicht vollständig gespeichert werden.");
                MessageBoxHelper msgBox = new MessageBoxHelper(strError, strMsgText, MessageBoxImage.Error);
                msgBox.ShowOKBox();
                DataChanged = true;
            }
            return ok;
        }

        /// <summary>
        /// Any serves as a loop that stops at the first row returning a non-null item; null rows
        /// are skipped, and null is returned when no row yields one.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase res = null;
            if (_profilItemCollection != null)
            {
                _profilItemCollection.Any(item =>
                {
                    if (item != null)
                    {
                        res = item.GetMainDataBaseItem();
                    }

                    return res != null;
                });
            }
            return res;
        }

        public virtual bool Enabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                this.SetProperty(ref _isEnabled, value, () => this.Enabled);
            }
        }

        /// <summary>
        /// Writes the field directly and then raises the Enabled notification once, so a
        /// notification is sent even when the value is unchanged.
        /// </summary>
        public void SetEnabled(bool value)
        {
            _isEnabled = value;

            foreach (ProfileItemPropertyGridViewModel item in _profilItemCollection)
            {                
            }

            OnPropertyChanged(() => this.Enabled);
        }

        /// <summary>
        /// Both row-list methods return a new list, so callers can modify it without altering
        /// ProfilItemCollection.
        /// </summary>
        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            return ProfilItemCollection.ToList<GridRowItemViewModel>();
        }

        public IList<GridRowItemViewModel> ListProperties()
        {
            return new List<GridRowItemViewModel>(ProfilItemCollection);
        }
    }
}

/*
 * Holds one expandable property-grid group of Bearbeitung items and passes nearly all of its work
 * to a group model kept in Collection. Derived classes build that model, hook its events and set
 * SnapIn. This class then relays update calls, change tracking, favorite and image-shift clicks,
 * and copy-paste to the model. Deinitialize releases the model, so members that read _collection
 * without a null check must not run after it.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.Content;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.HelperClassen;
using imos.Base;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class BearbeitungPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        #region private members
        /// <summary>
        /// Group model that holds the rows. It is null until a derived constructor assigns
        /// Collection, and null again after Deinitialize.
        /// </summary>
        private BearbeitungGroupPropertyGridViewModel _collection = null;
        private BearbeitungPrinzType _type;
        #endregion private members

        #region Public Events
        public event EventHandler OnImageShiftClick;
        public event EventHandler OnFavoritClick;
        #endregion Public Events

        /// <summary>
        /// Text that Label is built from, in the form "BaseLabel (n)" where n is the collection's
        /// row count.
        /// </summary>
        public string BaseLabel { get; set; }
        /// <summary>
        /// Row count of the collection; Collection must be set.
        /// </summary>
        public int Nr
        {
            get => _collection.RowCollection.Count;
        }
        public BearbeitungPrinzType Type
        {
            get => _type;
            set => _type = value;
        }
        public BearbeitungGroupPropertyGridViewModel Collection
        {
            get => _collection;
            set => _collection = value;
        }

        #region Public Methods
        /// <summary>
        /// Pushes the default dimensions to the collection; does nothing when no collection is
        /// attached.
        /// </summary>
        public void SetVorgabemasse(float x, float y, float z)
        {
            if (_collection != null)
            {
                _collection.VorgabemasseX = x;
                _collection.VorgabemasseY = y;
                _collection.VorgabemasseZ = z;
            }
        }
        /// <summary>
        /// Detaches the remove and new-button handlers, disposes the collection and clears it and
        /// SnapIn before the base teardown runs. The new-button handler is detached only when a
        /// collection exists.
        /// </summary>
        protected override void Deinitialize()
        {
            if (Collection != null)
            {

                Collection.OnRemoveClick -= Handler_OnRemoveClick;
                OnNewButtonClick -= NewButtonClickMethod;
                Collection.Dispose();
                Collection = null;
            }

            SnapIn = null;

            base.Deinitialize();
        }
        private void _collection_OnFavoritClick(object sender, EventArgs e)
        {
            if (OnFavoritClick != null)
            {
                OnFavoritClick(this, EventArgs.Empty);
            }
        }
        public void Handler_OnRemoveClick(object sender, EventArgs e)
        {
            if (e is RemoveItemArgs)
            {
            }
        }
        public void NewButtonClickMethod(object sender, EventArgs e)
        {
            if (_collection != null)
            {
                // Opens the group, then appends a new item to the collection.
                IsExpanded = true;
                _collection.AddNewBearbeitungenItem();
            }
        }
        /// <summary>
        /// The base change state wins. The collection's DataChanged is read only when the base
        /// reports no change, and Collection must be set at that point.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool change = false;
            change = base.GetDataChanged();
            if (!change)
            {
                change = _collection.DataChanged;
            }
            return change;
        }
        public void Update(int nr)
        {
            if (_collection != null)
            {
                _collection.Update(nr);
            }
        }
        public void UpdateLineareTeilung(bool enable)
        {
            if (_collection != null)
            {
                _collection.UpdateLineareTeilung(enable);
            }
        }
        public void SaveAs(string newname, int childNum, int nr)
        {
            if (_collection != null)
            {
                _collection.SaveAs(newname, childNum, nr);
            }
        }
        public void SetPropertyGrid(string name)
        {
            if (_collection != null)
            {
                _collection.SetPropertyGrid(name);
            }
        }
        /// <summary>
        /// Raises OnFavoritClick with this group as sender, whichever group is passed in.
        /// </summary>
        public void OnFavoritClickMethod(BearbeitungPropertyGridViewModel lochreihenPropertyGridViewModel)
        {
            if (OnFavoritClick != null)
            {
                OnFavoritClick(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Re-raises the event with this group as sender but keeps the original event arguments.
        /// </summary>
        public void OnImageShiftClickMethod(object sender, EventArgs eventArgs)
        {
            if (OnImageShiftClick != null)
            {
                OnImageShiftClick(this, eventArgs);
            }
        }
        #endregion Public Methods
        /// <summary>
        /// This and the other Update forwarders below, and SetChange, read _collection without a
        /// null check, so Collection must be set.
        /// </summary>
        public void UpdateStartPuntkXY(int value)
        {
            _collection.UpdateStartPuntkXY(value);
        }
        public void UpdateStartPuntkZ(int value)
        {
            _collection.UpdateStartPuntkZ(value);
        }
        public void UpdateOrientierung(int value)
        {
            _collection.UpdateOrientierung(value);
        }

        protected override void SetChange(bool change)
        {
            _collection.SetChange(change);
        }

        public void UpdateEndPuntkXY(int value)
        {
            _collection.UpdateEndPuntkXY(value);
        }
        public void UpdateRichtung(int value)
        {
            _collection.UpdateRichtung(value);
        }
        public void UpdateEndPuntkZ(int value)
        {
            _collection.UpdateEndPuntkZ(value);
        }
        public void UpdateEndform(int value)
        {
            _collection.UpdateEndform(value);
        }
        /// <summary>
        /// Property rows come straight from the collection; both copy and paste go through this
        /// list.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            return _collection.GetListProperties();
        }
        protected override void OnLabelChanged()
        {

        }

        #region UniqueId
        /// <summary>
        /// Builds the id from the fixed key "Bearbeitungen", the prinz type and the GUID of the
        /// runtime type, so each derived class gets its own id. Any exception is logged and
        /// swallowed.
        /// </summary>
        public void SetUniqueId(BearbeitungPrinzType prinzType, int nr)
        {
            try
            {
                base.SetUniqueIdString("Bearbeitungen", prinzType, this.GetType().GUID);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.CodeImosWpf, ex);
            }
        }

        /// <summary>
        /// Same as above, with the Bearbeitung type added to the id.
        /// </summary>
        public void SetUniqueId(BearbeitungPrinzType prinzType, BearbeitungType type, int nr)
        {
            try
            {
                base.SetUniqueIdString("Bearbeitungen", prinzType, type, this.GetType().GUID);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.CodeImosWpf, ex);
            }
        }

        #endregion UniqueId

        /// <summary>
        /// Snapshot of the current property rows as a dictionary keyed by row id.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            Dictionary<string, object> _returnValue = CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(ListProperties());
            return _returnValue;
        }
        public override void SetCopyPasteValue(object value)
        {
            // A null or non-dictionary value fails the cast. The paste then runs only if CheckBool
            // returns true, and it is given the false test and a warning text.
            Dictionary<string, object> _values = value as Dictionary<string, object>;

            if (imosLogging.CheckBool(_values != null, CoderE.CodeImosWpf, SeverityE.Warning, "BearbeitungPropertyGridViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {

                // Resizes the collection to the number of pasted entries and re-reads the count
                // after every call. Example: 5 items and 3 entries removes index 4, then index 3.
                // 2 items and 3 entries appends one new item.
                int _current = _collection.BearbeitungenCount;
                int _copyCount = _values.Count();
                while (_current > _copyCount)
                {
                    _collection.RemoveBearbeitungen(_current - 1);
                    _current = _collection.BearbeitungenCount;
                }

                while (_current < _copyCount)
                {
                    _collection.AddNewBearbeitungenItem();
                    _current = _collection.BearbeitungenCount;
                }


                // Refreshes the count in the label after resizing, e.g. "Bohrlöcher (3)".
                Label = $"{BaseLabel} ({Collection.RowCollection.Count})";

                // ListProperties is passed uncalled, so no property list is captured here;
                // whenever it is invoked, it reflects the resized collection.
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(_values, ListProperties);
            }

        }
    }
}

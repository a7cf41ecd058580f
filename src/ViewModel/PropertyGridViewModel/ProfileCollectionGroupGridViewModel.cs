/*
 * Wraps one ProfileCollectionGridViewModel as an expandable group that has a New button.
 * Construction builds the collection and installs it as SnapIn, and the group's status, main data
 * item, row list, save and enable calls are forwarded to it. The New button appends a row through
 * CreateNewProfil. Deinitialize disposes the collection and clears SnapIn before the base
 * teardown; after that the forwarding methods return their neutral defaults.
 */
using ElementManagerControl.Model;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;
using System.Collections.Generic;
using WPFFramework.HelperClassen;
using System.Windows.Media;
using imos.Data;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ProfileCollectionGroupGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private ProfileCollectionGridViewModel _profilCollection;

        public ProfileCollectionGroupGridViewModel(string name)
        {
            ProfileCollectionGridViewModel tmpCollection = new ProfileCollectionGridViewModel(name);
            Init(tmpCollection);
        }

        public ProfileCollectionGroupGridViewModel(string name, Action<string> refreshGeometryFkt, Func<string, ImageSource> getRenderImageFkt)
        {
            ProfileCollectionGridViewModel tmpCollection = new ProfileCollectionGridViewModel(name, refreshGeometryFkt, getRenderImageFkt);
            Init(tmpCollection);
        }

        /// <summary>
        /// Sets the label, the New button, SnapIn and the icon; the click handler attached here is
        /// detached again in Deinitialize.
        /// </summary>
        private void Init(ProfileCollectionGridViewModel profilCollection)
        {
            Label = Translate(5044, "Profil");
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += profilGroup_OnNewButtonClick;

            _profilCollection = profilCollection;
            SnapIn = _profilCollection;
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPEDGE_16);
        }

        protected override void Deinitialize()
        {
            if (_profilCollection != null)
            {
                _profilCollection.Dispose();
                _profilCollection = null;
                SnapIn = null;
            }

            OnNewButtonClick -= profilGroup_OnNewButtonClick;

            base.Deinitialize();
        }

        /// <summary>
        /// The group counts as changed when its base reports a change or when the inner
        /// collection's DataChanged is set.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();

            if (dataChanged == false)
            {
                if (_profilCollection != null)
                {
                    dataChanged = _profilCollection.DataChanged;
                }
            }
            return dataChanged;
        }

        public override bool IsContextMenuVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns NONE once the collection has been disposed; otherwise it returns the
        /// collection's write-protection status.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_profilCollection != null)
            {
                flags = _profilCollection.GetStatus();
            }
            return flags;
        }

        public ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase res = null;

            if (_profilCollection != null)
            {
                res = _profilCollection.GetMainDataBaseItem();
            }
            return res;
        }

        #region IMyPropertyGrid Member, overriden by GroupWithUserControlPropertyViewModel !

        /// <summary>
        /// Returns null rather than an empty list once the collection has been disposed.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            IList<GridRowItemViewModel> tmpList = null;

            if (_profilCollection != null)
            {
                tmpList = _profilCollection.ListProperties();
            }

            return tmpList;
        }

        /// <summary>
        /// Any skipped rows are reported to the user through the collection's own error box.
        /// </summary>
        public void SaveAsData(string name)
        {
            if (_profilCollection != null)
            {
                _profilCollection.SaveAsData(name);
            }
        }

        private void profilGroup_OnNewButtonClick(object sender, EventArgs e)
        {
            if (_profilCollection != null)
            {
                _profilCollection.CreateNewProfil();
            }
        }
        #endregion

        /// <summary>
        /// Stores the flag in the inherited field and forwards it to the collection, which raises
        /// its own Enabled change notification.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            _isEnabled = value;
            if (_profilCollection != null)
            {
                _profilCollection.SetEnabled(value);
            }
        }
    }
}

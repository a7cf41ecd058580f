/*
 * Wraps the value-set collection grid in an expander group with a "New" button. The group's change
 * and error state combine its own state with the collection's. Saving, printing and creating new
 * rows are delegated to the collection. A setting read once at start-up switches the group into a
 * minimized mode, which hides the expand button and exposes the collection's last expanded row.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VariableWertesatzGroupGridViewModel : GroupWithUserControlPropertyViewModel
    {
        #region member

        private VariableWertesatzCollectionGridViewModel _variableWertesatzCollection;
        /// <summary>
        /// True only when the setting VAR_MINIMIZE_VISIBLE_DATA equals the string "1"; it is read
        /// once in Init.
        /// </summary>
        private bool _varMinimizeVisibleData;

        #endregion

        #region properties

        public VariableWertesatzCollectionGridViewModel VariableWertesatzCollection
        {
            get
            {
                return _variableWertesatzCollection;
            }
        }

        #endregion

        #region c'tors & Initialisation

        /// <summary>
        /// The collection is built here from the folder item and the value sets, then handed to
        /// Init.
        /// </summary>
        public VariableWertesatzGroupGridViewModel(ImosFolderItem folderItem, ObservableCollection<DataListElement> wertesaetze)
        {
            VariableWertesatzCollectionGridViewModel variableWertesatzCollection = new VariableWertesatzCollectionGridViewModel(folderItem, wertesaetze);
            Init(variableWertesatzCollection);
        }

        private void Init(VariableWertesatzCollectionGridViewModel variableWertesatzCollection)
        {
            // The label falls back to "Wertesätze" when there is no translation.
            this.Label = Translate(26012, "Wertesätze");

            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            OnNewButtonClick += VariableWertesatzGroupGridViewModel_OnNewButtonClick;

            _variableWertesatzCollection = variableWertesatzCollection;
            this.SnapIn = _variableWertesatzCollection;

            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            // object.Equals returns false for null or for any value other than "1", so minimized
            // mode is off unless the setting is exactly "1".
            _varMinimizeVisibleData = object.Equals("1", _settings.GetSetting("VAR_MINIMIZE_VISIBLE_DATA"));
        }

        #endregion

        #region IErrorHandler

        /// <summary>
        /// The base state is checked first; the collection is asked only when the base reports no
        /// change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            var datachanged = base.GetDataChanged();
            if (!datachanged)
            {
                if (_variableWertesatzCollection != null)
                {
                    datachanged = _variableWertesatzCollection.DataChanged;
                }
            }
            return datachanged;
        }

        protected override bool GetIsError()
        {
            // The collection is dereferenced here without a null check, unlike the other members.
            return base.GetIsError() || _variableWertesatzCollection.IsError;
        }

        #endregion

        #region IDataHandler

        public void SaveData()
        {
            if (_variableWertesatzCollection != null)
            {
                _variableWertesatzCollection.SaveData();
            }
        }

        #endregion

        #region functions

        /// <summary>
        /// Creating a row also expands the group so the new row is visible.
        /// </summary>
        void VariableWertesatzGroupGridViewModel_OnNewButtonClick(object sender, System.EventArgs e)
        {
            if (_variableWertesatzCollection != null)
            {
                _variableWertesatzCollection.CreateNew();

                this.IsExpanded = true;
            }
        }

        #endregion

        #region IPrintHandler

        /// <summary>
        /// Returns null when there is no collection.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            IList<GridRowItemViewModel> result = null;
            if (_variableWertesatzCollection != null)
                result = _variableWertesatzCollection.ListProperties();
            return result;
        }

        #endregion

        #region properties

        /// <summary>
        /// Reports the collection's last expanded row only in minimized mode and returns null
        /// otherwise. Writes always go to the base.
        /// </summary>
        public override GridRowItemViewModel LastExpanded
        {
            get
            {
                if (_varMinimizeVisibleData && _variableWertesatzCollection != null)
                {
                    return _variableWertesatzCollection.LastExpanded;
                }

                return null;
            }
            set
            {
                base.LastExpanded = value;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// In minimized mode the expand button is collapsed whatever the base would show.
        /// </summary>
        public override Visibility IsExpandButtonVisible
        {
            get
            {
                if (_varMinimizeVisibleData)
                {
                    return Visibility.Collapsed;
                }

                return base.IsExpandButtonVisible;
            }
        }

        #endregion

        #region dispose

        /// <summary>
        /// The base is torn down first, then the handler is detached and the collection is
        /// disposed.
        /// </summary>
        protected override void Deinitialize()
        {
            base.Deinitialize();

            OnNewButtonClick -= VariableWertesatzGroupGridViewModel_OnNewButtonClick;

            this.VariableWertesatzCollection.Dispose();
        }

        #endregion
    }
}

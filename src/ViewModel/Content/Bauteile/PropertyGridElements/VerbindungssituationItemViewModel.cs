/*
 * Wraps one connection record as an editable grid row: the connector id is shown in an editable
 * favourites combo box, and the reverse-direction flag in a check box. The constructor wires both
 * controls with lambdas that call back into the private getters and setters, which write to the
 * wrapped connection and set DataChanged. Row-level copy and paste moves a dictionary of the
 * values, keyed by per-type ids. The context menu and the add and remove commands raise events for
 * the owning grid to act on, and Deinitialize disposes both controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public class VerbindungssituationItemViewModel : ViewModelBaseDisposable, ICopyPasteFunctionality, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;
        /// <summary>
        /// Identifies the two edited fields. The enum names also serve as control field ids and as
        /// parts of unique ids.
        /// </summary>
        private enum FIELD_ID
        {
            VERBINDER,
            RICHTUNG_UMKEHREN
        }
        private imos.Data.Model.Bauteile.IKmsConnections _kmsConnection;
        public imos.Data.Model.Bauteile.IKmsConnections KmsConnection
        {
            get
            {
                return _kmsConnection;
            }
            set
            {
                _kmsConnection = value;
            }
        }

        /// <summary>
        /// Reads return an empty string when no connection is set. Writes change ConnectID and mark
        /// the row changed only when a connection exists, but the change notification is raised in
        /// both cases.
        /// </summary>
        public string Name
        {
            get
            {
                if (_kmsConnection != null)
                    return _kmsConnection.ConnectID;
                else
                    return string.Empty;
            }
            set
            {
                if (_kmsConnection != null)
                {
                    _kmsConnection.ConnectID = value;
                    DataChanged = true;
                }
                this.OnPropertyChanged(() => Name);
            }
        }
        /// <summary>
        /// False when no connection is set; the setter follows the same rule as Name.
        /// </summary>
        public bool RichtungUnkehren
        {
            get
            {
                return (_kmsConnection != null && _kmsConnection.ConnectTur);
            }
            set
            {
                if (_kmsConnection != null)
                {
                    _kmsConnection.ConnectTur = value;
                    DataChanged = true;
                }
                this.OnPropertyChanged(() => RichtungUnkehren);
            }
        }

        public GridFavoriteEditableComboBoxPropertyViewModel VerbindungssituationFavoriteControl { get; set; }
        public GridCheckBoxPropertyViewModel RichtungUmkehrenControl { get; set; }

        /// <summary>
        /// Builds both controls around the same connection, which is also handed to them as their
        /// data object.
        /// </summary>
        public VerbindungssituationItemViewModel(imos.Data.Model.Bauteile.IKmsConnections kmsConnection)
        {
            _kmsConnection = kmsConnection;
            VerbindungssituationFavoriteControl = new GridFavoriteEditableComboBoxPropertyViewModel();
            VerbindungssituationFavoriteControl.FieldId = FIELD_ID.VERBINDER.ToString();
            // The label is taken from ConnectID once here; later edits to Name do not change it in
            // this class.
            VerbindungssituationFavoriteControl.Label = Name;
            VerbindungssituationFavoriteControl.FavoriteType = EnumShare.FavoriteListType.FF_BAUTEILE_CONNECT;
            VerbindungssituationFavoriteControl.ImosData = _kmsConnection;

            // The combo box reads and writes the connector id through these lambdas. The setter
            // writes the typed string to the wrapped connection and sets DataChanged.
            VerbindungssituationFavoriteControl.GetFunc = (modelObject) => GetComboBoxValue(modelObject as imos.Data.Model.Bauteile.IKmsConnections, FIELD_ID.VERBINDER) as string;
            VerbindungssituationFavoriteControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject as imos.Data.Model.Bauteile.IKmsConnections, FIELD_ID.VERBINDER, newValue);
            // The maximum input length is the column size of ConnectID.
            VerbindungssituationFavoriteControl.GetLength = (modelObject) => GetStringLength(modelObject as imos.Data.Model.Bauteile.IKmsConnections, FIELD_ID.VERBINDER);
            VerbindungssituationFavoriteControl.SetImage(_kmsConnection, new Func<imos.Data.IimosData, System.Windows.Media.ImageSource>(modelObject => GetImage(modelObject, FIELD_ID.VERBINDER)));
            VerbindungssituationFavoriteControl.OnButtonClick += FavoriteControl_OnButtonClick;
            VerbindungssituationFavoriteControl.SetUniqueId(FIELD_ID.VERBINDER, _kmsConnection);

            // The check box reads and writes through the generic helpers, which accept only a
            // FIELD_ID and a connection object.
            RichtungUmkehrenControl = ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass.GetGridCheckBoxProperty(_kmsConnection,
                                         new Func<imos.Data.IimosData, bool>((modelObject) => GetCheckBoxValue(modelObject, FIELD_ID.RICHTUNG_UMKEHREN)),
                                         new Action<imos.Data.IimosData, bool>((modelObject, newValue) => SetCheckBoxValue(modelObject, FIELD_ID.RICHTUNG_UMKEHREN, newValue)));
            RichtungUmkehrenControl.SetImage(_kmsConnection, new Func<imos.Data.IimosData, System.Windows.Media.ImageSource>(modelObject => GetImage(modelObject, FIELD_ID.RICHTUNG_UMKEHREN)));
            RichtungUmkehrenControl.SetUniqueId(FIELD_ID.RICHTUNG_UMKEHREN, _kmsConnection, true);
        }



        /// <summary>
        /// The controls are disposed and released before the base teardown, and a second call finds
        /// them null and skips them.
        /// </summary>
        protected override void Deinitialize()
        {
            if (VerbindungssituationFavoriteControl != null)
            {
                VerbindungssituationFavoriteControl.Dispose();
                VerbindungssituationFavoriteControl = null;
            }
            if (RichtungUmkehrenControl != null)
            {
                RichtungUmkehrenControl.Dispose();
                RichtungUmkehrenControl = null;
            }
            base.Deinitialize();
        }

        /// <summary>
        /// Forwards the favourites button click of the combo box, keeping the control as sender.
        /// With no handler attached, the click has no effect.
        /// </summary>
        public EventHandler OnFavoritClick;
        private void FavoriteControl_OnButtonClick(object sender, EventArgs e)
        {
            OnFavoritClick?.Invoke(sender, e);
        }
        /// <summary>
        /// Clears the change markers on the row and on both controls, so all three report
        /// unchanged.
        /// </summary>
        public void ResetDataChange()
        {
            DataChanged = false;
            if (VerbindungssituationFavoriteControl != null)
            {
                VerbindungssituationFavoriteControl.DataChanged = false;
                VerbindungssituationFavoriteControl.IsChanged = false;
            }
            if (RichtungUmkehrenControl != null)
            {
                RichtungUmkehrenControl.DataChanged = false;
                RichtungUmkehrenControl.IsChanged = false;
            }
        }
        #region Getter & Setter
        /// <summary>
        /// Returns ConnectID for VERBINDER and null for any other field.
        /// </summary>
        private object GetComboBoxValue(imos.Data.Model.Bauteile.IKmsConnections conn, FIELD_ID type)
        {
            object result = null;
            if (type == FIELD_ID.VERBINDER)
                result = conn.ConnectID;
            return result;
        }
        /// <summary>
        /// Throws NotSupportedException unless given a FIELD_ID and a connection object. T is cast
        /// through object because a generic parameter cannot be cast straight to the enum.
        /// </summary>
        protected bool GetCheckBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is imos.Data.Model.Bauteile.IKmsConnections))
                throw new NotSupportedException();
            return GetCheckBoxValue((imos.Data.Model.Bauteile.IKmsConnections)fields, (FIELD_ID)(object)type);
        }
        /// <summary>
        /// Returns the row's RichtungUnkehren value for RICHTUNG_UMKEHREN and false for VERBINDER.
        /// </summary>
        private bool GetCheckBoxValue(imos.Data.Model.Bauteile.IKmsConnections kmsConnections, FIELD_ID type)
        {
            bool result = false;
            if (type == FIELD_ID.RICHTUNG_UMKEHREN)
                result = RichtungUnkehren;
            return result;
        }
        /// <summary>
        /// For VERBINDER, sets ConnectID from the element's Key and marks the row changed.
        /// </summary>
        private void SetComboBoxValue(imos.Data.Model.Bauteile.IKmsConnections conn, FIELD_ID type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            if (type == FIELD_ID.VERBINDER)
            {
                _kmsConnection.ConnectID = newValue.Key;
                DataChanged = true;
            }
        }
        /// <summary>
        /// Writes the typed text as ConnectID and marks the row changed; other fields are ignored.
        /// </summary>
        private void SetStringValue(imos.Data.Model.Bauteile.IKmsConnections conn, FIELD_ID type, string newValue)
        {
            if (type == FIELD_ID.VERBINDER)
            {
                _kmsConnection.ConnectID = newValue;
                DataChanged = true;
            }
        }
        /// <summary>
        /// Unknown fields are logged at trace level and give a length of 0.
        /// </summary>
        private int GetStringLength(imos.Data.Model.Bauteile.IKmsConnections conn, FIELD_ID type)
        {
            int result;
            switch (type)
            {
                case FIELD_ID.VERBINDER:
                    result = _kmsConnection.GetFieldInfo("ConnectID").ColumnSize;
                    break;
                default:
                    imos.Base.imosLogging.Log(imos.Base.CoderE.FIRST_IMOS_MEMBER, imos.Base.SeverityE.TRACE, string.Format("VerbindungssituationItemViewModel.GetStringLength(IKmsConnections, FIELD_ID): type {0} not implemented, res == 0", type));
                    result = 0;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Uses the same type checks as the getter. The inner setter assigns through
        /// RichtungUnkehren, so the change is marked and notified, and false is returned.
        /// </summary>
        protected bool SetCheckBoxValue<T>(imos.Data.IimosData fields, T type, bool newValue)
        {
            if (!(type is FIELD_ID) || !(fields is imos.Data.Model.Bauteile.IKmsConnections))
                throw new NotSupportedException();
            return SetCheckBoxValue((imos.Data.Model.Bauteile.IKmsConnections)fields, (FIELD_ID)(object)type, newValue);
        }
        private bool SetCheckBoxValue(imos.Data.Model.Bauteile.IKmsConnections kmsConnections, FIELD_ID type, bool newValue)
        {
            bool result = false;
            if (type == FIELD_ID.RICHTUNG_UMKEHREN)
                RichtungUnkehren = newValue;
            return result;
        }
        protected System.Windows.Media.ImageSource GetImage<T>(imos.Data.IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is imos.Data.Model.Bauteile.IKmsConnections))
                throw new NotSupportedException();
            return GetImage((imos.Data.Model.Bauteile.IKmsConnections)fields, (FIELD_ID)(object)type);
        }
        /// <summary>
        /// Both fields map to the shared no-image resource; a value not listed would give null.
        /// </summary>
        private System.Windows.Media.ImageSource GetImage(imos.Data.Model.Bauteile.IKmsConnections kmsConnections, FIELD_ID type)
        {
            System.Windows.Media.ImageSource img = null;
            switch (type)
            {
                case FIELD_ID.VERBINDER:

                    img = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RICHTUNG_UMKEHREN:

                    img = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
            }
            return img;
        }
        #endregion
        #region UniqueID
        public string UniqueId { get; private set; }
        /// <summary>
        /// The id combines this class's type GUID with the data object's type GUID when one is
        /// given, or uses this class's GUID alone. Failures are logged and leave UniqueId as it
        /// was.
        /// </summary>
        public void SetUniqueId(imos.Data.IimosData imosData)
        {
            try
            {
                if (imosData != null)
                {
                    SetUniqueIdString(GetType().GUID, imosData.GetType().GUID);
                    return;
                }
                SetUniqueIdString(GetType().GUID);
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.FIRST_IMOS_MEMBER, ex);
            }
        }
        protected void SetUniqueIdString(object id, params object[] optionalIds)
        {
            UniqueId = CopyPasteFunctionality.FormatUniqueIdString(id, optionalIds);
        }
        #endregion
        /// <summary>
        /// Collects the combo box value under the control's own unique id. Name and
        /// RichtungUnkehren are stored under keys that end with a dot and the connection type's
        /// GUID, so a paste only matches entries taken from the same connection type. Without a
        /// connection the suffix is empty.
        /// </summary>
        public virtual object GetCopyPasteValue()
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            string objectIdforHash = (_kmsConnection != null) ? string.Format(".{0}", _kmsConnection.GetType().GUID.ToString()) : string.Empty;
            if (VerbindungssituationFavoriteControl != null)
                result.Add(VerbindungssituationFavoriteControl.UniqueId, VerbindungssituationFavoriteControl.GetCopyPasteValue());
            if (Name != null)
                result.Add("GridProperty(Name)" + objectIdforHash, Name);
            result.Add("GridProperty(RichtungUnkehren)" + objectIdforHash, RichtungUnkehren);
            return result;
        }

        /// <summary>
        /// Anything other than such a dictionary is ignored. Each entry is applied only if its key
        /// is present and its value has the expected type, and assignments go through the property
        /// setters, so they mark the row changed and notify.
        /// </summary>
        public virtual void SetCopyPasteValue(object value)
        {
            object innerValue;
            var dict = value as Dictionary<string, object>;
            if (dict != null)
            {
                string objectIdforHash = (_kmsConnection != null) ? string.Format(".{0}", _kmsConnection.GetType().GUID.ToString()) : string.Empty;
                if (VerbindungssituationFavoriteControl != null && dict.TryGetValue(VerbindungssituationFavoriteControl.UniqueId, out innerValue))
                    VerbindungssituationFavoriteControl.SetCopyPasteValue(innerValue);
                if (dict.TryGetValue("GridProperty(Name)" + objectIdforHash, out innerValue) && innerValue is string)
                    Name = (string)innerValue;
                if (dict.TryGetValue("GridProperty(RichtungUnkehren)" + objectIdforHash, out innerValue) && innerValue is bool)
                    RichtungUnkehren = (bool)innerValue;
            }
        }
        /// <summary>
        /// Copy is enabled unless a delegate is set and returns false.
        /// </summary>
        public bool IsCopyValueEnabled
        {
            get
            {
                if (this.CopyValueEnabledFunc == null)
                    return true;
                return this.CopyValueEnabledFunc();
            }
        }

        private Func<bool> _copyValueEnabledFunc;
        public Func<bool> CopyValueEnabledFunc
        {
            get
            {
                return _copyValueEnabledFunc;
            }
            set
            {
                _copyValueEnabledFunc = value;
            }
        }
        #region ContextMenu

        private IEnumerable<object> _contextMenu;
        /// <summary>
        /// The menu is the add-row items followed by the remove-row items. It is built on the first
        /// call and reused, so the sender of that first call is the one passed to both handlers.
        /// </summary>
        public System.Collections.Generic.IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                _contextMenu = ((new GridViewAddNewRowContextMenuHandler(this))
                                .GetMenuItems(sender))
                                .Concat((new GridViewRemoveRowContextMenuHandler(this))
                                .GetMenuItems(sender));
            }
            return _contextMenu;
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        private RelayCommand _addNewRowCommand;
        public RelayCommand AddNewRowCommand
        {
            get
            {
                if (_addNewRowCommand == null)
                    _addNewRowCommand = new RelayCommand(AddNewRowCommandMethod);
                return _addNewRowCommand;
            }
        }

        /// <summary>
        /// Raises OnAddNewRow with this row as sender, so the subscriber knows which row issued the
        /// command. Nothing happens without a subscriber.
        /// </summary>
        private void AddNewRowCommandMethod(object param)
        {
            OnAddNewRow?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        private RelayCommand _removeRowCommand;
        public RelayCommand RemoveRowCommand
        {
            get
            {
                if (_removeRowCommand == null)
                    _removeRowCommand = new RelayCommand(RemoveRowCommandMethod);
                return _removeRowCommand;
            }
        }
        /// <summary>
        /// Raises OnRemoveRow with this row as sender, so the subscriber knows which row to remove.
        /// Nothing happens without a subscriber.
        /// </summary>
        private void RemoveRowCommandMethod(object param)
        {
            OnRemoveRow?.Invoke(this, new EventArgs());
        }



        #endregion
    }
}

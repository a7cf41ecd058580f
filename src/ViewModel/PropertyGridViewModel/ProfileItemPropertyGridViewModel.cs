/*
 * Represents one height of a profile as an editable grid row with its own property list, backed by
 * a Profil record that is either read by name and height or created empty. The caller passes two
 * callbacks that refresh the geometry and colour previews, and it listens to the row's events to
 * check heights, save before navigation and add, duplicate or remove rows. The editors go through
 * the FIELD_ID-keyed Get/Set overrides, which mark the row as changed; SaveAs inserts the row
 * under a profile name and clears that mark.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// One height (THK) of a profile as a row of the profile grid; its details are the fields of
    /// the Profil record in that height. A new height is accepted only when OnCheckThk finds no
    /// other row with it.
    /// </summary>
    public class ProfileItemPropertyGridViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel,
        IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Field Types
        /// <summary>
        /// Keys for the editors. The member names double as column names in GetStringLength, so
        /// renaming a member breaks that lookup.
        /// </summary>
        public enum FIELD_ID
        {
            THK,
            PRFDESCR,
            RENDER_PRZ,
            PRFHGT,
            PRFDE,
            CPLUSSTAER,
            PRFMAT,
            TEXT,
            ORDERID,
            PRODUCER,
            BESTELLUNG,
            COMMENT
        }
        #endregion

        #region protected/private Attributes
        private Profil _profil;
        /// <summary>
        /// Called with a geometry description (Prfdescr) to redraw the geometry preview; it may be
        /// null.
        /// </summary>
        private readonly Action<string> _refreshGeometryFkt;
        /// <summary>
        /// Maps a colour principle to its preview image for Image1. It may be null, which leaves
        /// Image1 null.
        /// </summary>
        private readonly Func<string, ImageSource> _getRenderImageFkt;
        /// <summary>
        /// Starts enabled; the remove command does nothing while this is false.
        /// </summary>
        private bool _isRemoveButtonEnabled = true;
        /// <summary>
        /// Menu items built on the first GetMenuItems call and reused after that.
        /// </summary>
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _removeRowCommand;
        #endregion

        #region Events
        /// <summary>Asks the grid whether a height is still free; false rejects it.</summary>
        public event CheckThkEvent OnCheckThk;
        /// <summary>Asks the grid to save the profile before another record is opened; false cancels.</summary>
        public event Func<bool> OnSaveAllProfile;
        public event EventHandler OnAddNewRow;
        public event EventHandler OnDuplicateRow;
        public event EventHandler OnRemoveRow;
        #endregion

        #region Konstruktoren
        /// <summary>A new, empty height of the profile.</summary>
        public ProfileItemPropertyGridViewModel(string profilName, Action<string> refreshGeometryFkt, Func<string, ImageSource> getRenderImageFkt)
        {
            // The callbacks are stored before FillPropertyGrid runs. The record starts with empty
            // fields and only the name set, so its height is whatever ReadEmptyFields gives until
            // CreateNewItemPropertyFrom or the THK editor sets one.
            _refreshGeometryFkt = refreshGeometryFkt;
            _getRenderImageFkt = getRenderImageFkt;
            _profil = new Profil(_sqlConnect);
            _profil.ReadEmptyFields();
            _profil.Name = profilName;
            FillPropertyGrid(profilName);
        }

        /// <summary>The stored height <paramref name="thk"/> of the profile.</summary>
        public ProfileItemPropertyGridViewModel(string profilName, float thk, Action<string> refreshGeometryFkt, Func<string, ImageSource> getRenderImageFkt)
        {
            // Reads the stored row for this name and height before the editors are built from it.
            _refreshGeometryFkt = refreshGeometryFkt;
            _getRenderImageFkt = getRenderImageFkt;
            _profil = new Profil(_sqlConnect);
            _profil.Read(profilName, thk);
            FillPropertyGrid(profilName);
        }
        #endregion

        #region Properties
        public Profil Profil
        {
            get { return _profil; }
        }

        /// <summary>The height as shown in the row; a new height is checked with OnCheckThk first.</summary>
        public string THK
        {
            // The setter goes through SetStringValue, so OnCheckThk can refuse the value. The
            // change is announced anyway, so a bound view re-reads the getter and shows the
            // unchanged height.
            get { return GetStringValue(_profil, FIELD_ID.THK); }
            set
            {
                SetStringValue(_profil, FIELD_ID.THK, value);
                OnPropertyChanged(() => THK);
            }
        }

        /// <summary>The last height of a profile cannot be removed.</summary>
        public bool IsRemoveButtonEnabled
        {
            get { return _isRemoveButtonEnabled; }
            set { SetProperty(ref _isRemoveButtonEnabled, value, () => IsRemoveButtonEnabled); }
        }
        #endregion

        #region Fill
        public override void FillPropertyGrid(string name)
        {
            // Builds one new editor for every FIELD_ID, with THK third in the list. The old
            // editors are torn down before the new list replaces them.
            var properties = new ObservableCollection<BasePropertyViewModel>();
            properties.Add(CreateFavoriteEditableComboBox(9377, "Geometrie", FIELD_ID.PRFDESCR, _profil, FavoriteListType.KONTUR_PROFIL_LIST));
            properties.Add(CreateFavoriteEditableComboBox(9358, "Farbprinzip", FIELD_ID.RENDER_PRZ, _profil, FavoriteListType.COLORPRINCIPLES));
            properties.Add(CreateNumTextBox(9366, "Höhe", FIELD_ID.THK, _profil, NumBasePropertyViewModel.CONV_TYPE.DISTANCE));
            properties.Add(CreateNumTextBox(9367, "Höhe Einkauf", FIELD_ID.PRFHGT, _profil, NumBasePropertyViewModel.CONV_TYPE.DISTANCE));
            properties.Add(CreateNumTextBox(9368, "Dicke", FIELD_ID.PRFDE, _profil, NumBasePropertyViewModel.CONV_TYPE.DISTANCE));
            properties.Add(CreateNumTextBox(11596, "Zusätzl. Aufmaß auf Trägermaterial", FIELD_ID.CPLUSSTAER, _profil, NumBasePropertyViewModel.CONV_TYPE.DISTANCE));
            properties.Add(CreateTextBox(9414, "Profilmaterial", FIELD_ID.PRFMAT, _profil));
            properties.Add(CreateTextBox(9359, "Bezeichnung 1", FIELD_ID.TEXT, _profil));
            properties.Add(CreateTextBox(9360, "Bezeichnung 2", FIELD_ID.ORDERID, _profil));
            properties.Add(CreateTextBox(10281, "Anbieter", FIELD_ID.PRODUCER, _profil));
            properties.Add(CreateTextBox(9361, "Bestellnummer", FIELD_ID.BESTELLUNG, _profil));
            properties.Add(CreateCommentTextBox(9362, "Kommentar", FIELD_ID.COMMENT, _profil));

            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);
        }

        /// <summary>
        /// Takes the values of <paramref name="template"/> (none for a first row); a height of 0 or
        /// more replaces the template's height.
        /// </summary>
        public void CreateNewItemPropertyFrom(int thk, ProfileItemPropertyGridViewModel template)
        {
            // Example: thk -1 keeps the template's height, while thk 20 sets 20. The height is
            // written to the record directly, without the OnCheckThk test.
            if (template != null)
            {
                SetCopyPasteValue(template.GetCopyPasteValue());
            }
            if (thk >= 0)
            {
                _profil.Thk = thk;
            }
            // The values were written to the record rather than through the editors, so each
            // editor re-reads its value. The row is then flagged as changed.
            foreach (var property in Properties)
            {
                property.RefreshValue();
            }
            DataChanged = true;
        }

        /// <summary>Shows the row's geometry and colour principle in the page's previews.</summary>
        protected override void OnFocusedItem(object selected)
        {
            // Focusing a row points both previews at this height's geometry and colour principle.
            _refreshGeometryFkt?.Invoke(_profil.Prfdescr);
            Image1 = _getRenderImageFkt?.Invoke(_profil.Render_Prz);
        }
        #endregion

        #region Save
        /// <summary>Writes this height under the profile name <paramref name="name"/>.</summary>
        public void SaveAs(string name)
        {
            // Always inserts a new row under the given name, then clears the changed flag.
            _profil.Name = name;
            _profil.Insert();
            DataChanged = false;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return _profil;
        }
        #endregion

        #region Values
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            Profil profil = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.THK:
                    return DataFieldConverter.ConvertToString(profil.Thk);
                case FIELD_ID.PRFDESCR:
                    return profil.Prfdescr;
                case FIELD_ID.RENDER_PRZ:
                    return profil.Render_Prz;
                case FIELD_ID.PRFHGT:
                    return DataFieldConverter.ConvertToString(profil.Prfhgt);
                case FIELD_ID.PRFDE:
                    return DataFieldConverter.ConvertToString(profil.Prfde);
                case FIELD_ID.CPLUSSTAER:
                    return DataFieldConverter.ConvertToString(profil.Cplusstaer);
                case FIELD_ID.PRFMAT:
                    return profil.Prfmat;
                case FIELD_ID.TEXT:
                    return profil.Text;
                case FIELD_ID.ORDERID:
                    return profil.OrderId;
                case FIELD_ID.PRODUCER:
                    return profil.Producer;
                case FIELD_ID.BESTELLUNG:
                    return profil.Bestellung;
                case FIELD_ID.COMMENT:
                    return profil.Comment;
            }
            return string.Empty;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Both combo fields (geometry and colour principle) hold plain strings, so the text
            // value also serves as the selection.
            return GetStringValue(fields, type);
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // Uses the FIELD_ID name as the column name; for example, FIELD_ID.PRFMAT looks up
            // "PRFMAT".
            CheckFields(fields, type, out FIELD_ID fieldId);
            return fields.GetFieldInfo(fieldId.ToString()).ColumnSize;
        }

        /// <summary>
        /// A height that another row has already is rejected with a message and not taken.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            Profil profil = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.THK:
                    // Without a subscriber every height is accepted. A rejected height returns
                    // before the record or DataChanged is touched.
                    if (OnCheckThk != null && !OnCheckThk(newValue))
                    {
                        var msgBox = new MessageBoxHelper(Translate(968, "Fehler aufgetreten\n"), Translate(20589, "Diese Profilhöhe gibt es schon."), MessageBoxImage.Error);
                        msgBox.ShowOKBox();
                        return;
                    }
                    DataFieldConverter.ConvertFloatFromString(newValue, f => profil.Thk = f);
                    break;
                case FIELD_ID.PRFDESCR:
                    profil.Prfdescr = newValue;
                    // Geometry and colour changes refresh the previews at once through the
                    // callbacks.
                    _refreshGeometryFkt?.Invoke(newValue);
                    break;
                case FIELD_ID.RENDER_PRZ:
                    profil.Render_Prz = newValue;
                    Image1 = _getRenderImageFkt?.Invoke(newValue);
                    break;
                case FIELD_ID.PRFHGT:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => profil.Prfhgt = f);
                    break;
                case FIELD_ID.PRFDE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => profil.Prfde = f);
                    break;
                case FIELD_ID.CPLUSSTAER:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => profil.Cplusstaer = f);
                    break;
                case FIELD_ID.PRFMAT:
                    profil.Prfmat = newValue;
                    break;
                case FIELD_ID.TEXT:
                    profil.Text = newValue;
                    break;
                case FIELD_ID.ORDERID:
                    profil.OrderId = newValue;
                    break;
                case FIELD_ID.PRODUCER:
                    profil.Producer = newValue;
                    break;
                case FIELD_ID.BESTELLUNG:
                    profil.Bestellung = newValue;
                    break;
                case FIELD_ID.COMMENT:
                    profil.Comment = newValue;
                    break;
            }
            // Every accepted change, numeric or text, marks the row as changed; SaveAs clears the
            // mark.
            DataChanged = true;
        }

        private static Profil CheckFields<T>(IimosData fields, T type, out FIELD_ID fieldId)
        {
            // A key of any other type becomes null here and throws below, as does a record that is
            // not a Profil.
            FIELD_ID? id = type as FIELD_ID?;
            if (!id.HasValue || !(fields is Profil))
            {
                throw new NotSupportedException();
            }
            fieldId = id.Value;
            return (Profil)fields;
        }

        /// <summary>
        /// Opens the record of a favourite in the element manager; the profile is saved first, or
        /// the navigation is cancelled.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // Only favourite combo boxes can navigate; a sender of another type yields no target
            // type, and nothing happens.
            var favorite = sender as FavoriteComboBoxPropertyViewModel;
            var selObjType = favorite != null ? HelperClassen.HistoryTranslation.GetRight(favorite.FavoriteType) : null;
            // The save request is evaluated last, and only when a target type and a message broker
            // exist. With no subscriber, navigation goes ahead; a false result cancels it.
            if (selObjType != null && _messageBroker != null && (OnSaveAllProfile == null || OnSaveAllProfile()))
            {
                // A null favourite value is sent as an empty string, and NewOne is set on every
                // message sent from here.
                var message = new NavigateItemMessage() { HistoryTreeCallbackHandler = favorite, CurrentType = selObjType.Value, FieldId = favorite.FieldId, FolderItem = favorite.Value ?? string.Empty };
                message.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(message);
            }
        }
        #endregion

        #region Copy/Paste
        public override object GetCopyPasteValue()
        {
            // Captures all editor values of this row; CreateNewItemPropertyFrom passes such a
            // dictionary to another row.
            return CopyPasteFunctionality.GetCopyPasteDictionary(Properties);
        }

        public override void SetCopyPasteValue(object value)
        {
            var valueDict = value as Dictionary<string, object>;
            // Anything other than a Dictionary<string, object> becomes null and goes to
            // imosLogging.CheckBool with a warning text. The values are applied only when that
            // call returns true.
            if (imosLogging.CheckBool(valueDict != null, CoderE.ImosData, SeverityE.Warning, $"{nameof(ProfileItemPropertyGridViewModel)}.{nameof(SetCopyPasteValue)}(object): {nameof(value)} is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValues(valueDict, () => Properties);
            }
        }
        #endregion

        #region IContextMenuHandler
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The menu is built once with the first call's sender, and later calls return that
            // list whatever sender they pass.
            if (_contextMenu == null)
            {
                var menu = new List<object>();
                menu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                menu.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                menu.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                menu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = menu;
            }
            return _contextMenu;
        }

        /// <summary>
        /// Commands are created on first access. Add and duplicate only raise their events with
        /// this row as sender, leaving the work to subscribers.
        /// </summary>
        public RelayCommand AddNewRowCommand => _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand DuplicateRowCommand => _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(param => OnDuplicateRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand RemoveRowCommand => _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param =>
        {
            // The flag is checked again when the command runs, so invoking the command directly
            // while IsRemoveButtonEnabled is false removes nothing.
            if (IsRemoveButtonEnabled)
                OnRemoveRow?.Invoke(this, EventArgs.Empty);
        }));
        #endregion
    }
}

/*
 * Edits one Korp_Vor construction-rule record in a property grid. FillPropertyGrid loads the named
 * record into _korpvor, takes its name and rebuilds Properties with a group of eleven favourite
 * combo boxes plus a used-by group. Each combo box carries a FIELD_ID, and the inherited callbacks
 * GetComboBoxValue, GetImage, SetStringValue and GetStringLength use that id to read, picture,
 * write and size the matching CPNam_ property of the same _korpvor. SaveData and SaveAs persist
 * that shared instance and do nothing while it is null. The static DeleteData needs no instance
 * and removes both the record and its favourite entry.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Schubkasten;
using imos.Base;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class KonstruktionsregelnPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Both services are resolved once in the constructor; a failed lookup is not reported
        /// there.
        /// </summary>
        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;

        /// <summary>
        /// The record being edited, shared by every field callback below; LoadData or
        /// GetMainDataBaseItem create it on first use and later loads reuse the same instance.
        /// </summary>
        protected Korp_Vor _korpvor;

        /// <summary>
        /// Passed as the generic type argument into the favourite-list callbacks; each value
        /// selects exactly one CPNam_ property of Korp_Vor in every switch below.
        /// </summary>
        private enum FIELD_ID
        {
            CPNAM_OB_B,
            CPNAM_UN_B,
            CPNAM_EL_B,
            CPNAM_KO_B,
            CPNAM_MITS,
            CPNAM_RUEC,
            CPNAM_SOCK,
            CPNAM_DOOR,
            /// <summary>
            /// CPNAM_KORP and CPNAM_KORP2 are the left and right body sides; both draw their
            /// choices from the same CD4_KORP favourite list.
            /// </summary>
            CPNAM_KORP,
            CPNAM_KORP2,
            CPNAM_DRAW,
        }

        #region Properties
        /// <summary>
        /// The combo-box fields stay null until FillGroupProperty_Data runs with a loaded record,
        /// and they are replaced on each rebuild.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _oberboden;
        public FavoriteComboBoxPropertyViewModel Unterboden
        {
            get { return _unterboden; }
            set { _unterboden = value; }
        }


        private FavoriteComboBoxPropertyViewModel _unterboden;
        public FavoriteComboBoxPropertyViewModel Oberboden
        {
            get { return _oberboden; }
            set { _oberboden = value; }
        }

        private FavoriteComboBoxPropertyViewModel _konstruktionsboden;
        public FavoriteComboBoxPropertyViewModel Konstruktionsboden
        {
            get { return _konstruktionsboden; }
            set { _konstruktionsboden = value; }
        }

        private FavoriteComboBoxPropertyViewModel _sockel;
        public FavoriteComboBoxPropertyViewModel Sockel
        {
            get { return _sockel; }
            set { _sockel = value; }
        }

        private FavoriteComboBoxPropertyViewModel _schubkasten;
        public FavoriteComboBoxPropertyViewModel Schubkasten
        {
            get { return _schubkasten; }
            set { _schubkasten = value; }
        }

        private FavoriteComboBoxPropertyViewModel _ruckwand;
        public FavoriteComboBoxPropertyViewModel Ruckwand
        {
            get { return _ruckwand; }
            set { _ruckwand = value; }
        }

        private FavoriteComboBoxPropertyViewModel _tur;
        public FavoriteComboBoxPropertyViewModel Tur
        {
            get { return _tur; }
            set { _tur = value; }
        }

        private FavoriteComboBoxPropertyViewModel _korpusseiteLinks;
        public FavoriteComboBoxPropertyViewModel KorpusseiteLinks
        {
            get { return _korpusseiteLinks; }
            set { _korpusseiteLinks = value; }
        }

        private FavoriteComboBoxPropertyViewModel _korpusseiteRechts;
        public FavoriteComboBoxPropertyViewModel KorpusseiteRechts
        {
            get { return _korpusseiteRechts; }
            set { _korpusseiteRechts = value; }
        }

        private FavoriteComboBoxPropertyViewModel _mittelseite;
        public FavoriteComboBoxPropertyViewModel Mittelseite
        {
            get { return _mittelseite; }
            set { _mittelseite = value; }
        }

        private FavoriteComboBoxPropertyViewModel _einlegeboden;
        public FavoriteComboBoxPropertyViewModel Einlegeboden
        {
            get { return _einlegeboden; }
            set { _einlegeboden = value; }
        }
        #endregion

        /// <summary>
        /// Only resolves services; no record exists until LoadData or GetMainDataBaseItem is
        /// called.
        /// </summary>
        public KonstruktionsregelnPropertyGridViewModel()
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Images are cleared first so a previous record's pictures are not shown. The record must
        /// be loaded before CreateProperies, because every combo box is created from _korpvor.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            this.Image1 = null;
            this.Image2 = null;

            LoadData(name);

            // If no record is present, Name keeps whatever value it had before.
            if (_korpvor != null)
            {
                this.Name = _korpvor.Name;
            }

            CreateProperies();
        }

        /// <summary>
        /// Builds a fresh collection rather than editing the current one, so the view receives one
        /// complete replacement.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> list = new ObservableCollection<BasePropertyViewModel>();
            GroupPropertyViewModel group = FillGroupProperty_Data();
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONSTRUCTIONRULE_16);
            list.Add(group);

            // Adds the group listing where this record is used, based on the same _korpvor.
            AddDbUsedByGroup(list, _korpvor);

            // The old properties are destroyed before the new list is assigned. The two change
            // notifications then make the grid rebind and re-evaluate its visibility.
            this.DestroyProperties();
            this.Properties = list;
            this.OnPropertyChanged(() => this.Properties);
            this.OnPropertyChanged(() => this.PropertyGridVisible);
        }

        /// <summary>
        /// With no record loaded the group still gets its label and image but contains no
        /// properties.
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Data()
        {
            var groupProperty = new GroupPropertyViewModel();

            groupProperty.Label = this.Translate(7132, "Konstruktionsregeln");
            groupProperty.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP);

            if (_korpvor != null)
            {
                new DR_MainCollection(_sqlConnect).GetNameList();

                // The order of the Add calls sets the display order: Oberboden,
                // Konstruktionsboden, Unterboden, Einlegeboden, Schubkasten, both sides,
                // Mittelseite, Rückwand, Tür, Sockel. Each call passes a translation id with
                // fallback text, the field id, the record and the favourite-list type.
                _oberboden = this.CreateFavoriteEditableComboBox(12202, "Oberboden", FIELD_ID.CPNAM_OB_B, _korpvor, EnumShare.FavoriteListType.CD4_OB_B);
                groupProperty.Properties.Add(_oberboden);
                _konstruktionsboden = this.CreateFavoriteEditableComboBox(12204, "Konstruktionsboden", FIELD_ID.CPNAM_KO_B, _korpvor, EnumShare.FavoriteListType.CD4_KO_B);
                groupProperty.Properties.Add(_konstruktionsboden);
                _unterboden = this.CreateFavoriteEditableComboBox(12203, "Unterboden", FIELD_ID.CPNAM_UN_B, _korpvor, EnumShare.FavoriteListType.CD4_UN_B);
                groupProperty.Properties.Add(_unterboden);

                _einlegeboden = this.CreateFavoriteEditableComboBox(12211, "Einlegeboden", FIELD_ID.CPNAM_EL_B, _korpvor, EnumShare.FavoriteListType.CD4_EL_B);
                groupProperty.Properties.Add(_einlegeboden);

                // The drawer box is the only one using a CD1_ list type, which the button handler
                // below checks to offer the drawer dialog.
                _schubkasten = this.CreateFavoriteEditableComboBox(12206, "Schubkasten", FIELD_ID.CPNAM_DRAW, _korpvor, EnumShare.FavoriteListType.CD1_DRAW);
                groupProperty.Properties.Add(_schubkasten);

                _korpusseiteLinks = this.CreateFavoriteEditableComboBox(9077, "Korpusseite links", FIELD_ID.CPNAM_KORP, _korpvor, EnumShare.FavoriteListType.CD4_KORP);
                groupProperty.Properties.Add(_korpusseiteLinks);

                // Same favourite list as the left side, but bound to CPNAM_KORP2, so the two sides
                // can hold different values.
                _korpusseiteRechts = this.CreateFavoriteEditableComboBox(9078, "Korpusseite rechts", FIELD_ID.CPNAM_KORP2, _korpvor, EnumShare.FavoriteListType.CD4_KORP);
                groupProperty.Properties.Add(_korpusseiteRechts);

                _mittelseite = this.CreateFavoriteEditableComboBox(12210, "Mittelseite", FIELD_ID.CPNAM_MITS, _korpvor, EnumShare.FavoriteListType.CD4_MITS);
                groupProperty.Properties.Add(_mittelseite);

                _ruckwand = this.CreateFavoriteEditableComboBox(12207, "Rückwand", FIELD_ID.CPNAM_RUEC, _korpvor, EnumShare.FavoriteListType.CD4_RUEC);
                groupProperty.Properties.Add(_ruckwand);

                _tur = this.CreateFavoriteEditableComboBox(12208, "Tür", FIELD_ID.CPNAM_DOOR, _korpvor, EnumShare.FavoriteListType.CD4_DOOR);
                groupProperty.Properties.Add(_tur);

                _sockel = this.CreateFavoriteEditableComboBox(12205, "Sockel", FIELD_ID.CPNAM_SOCK, _korpvor, EnumShare.FavoriteListType.CD4_SOCK);
                groupProperty.Properties.Add(_sockel);
            }

            return groupProperty;
        }

        /// <summary>
        /// A record with Sys set is reported as write-protected. With no record loaded the result
        /// is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_korpvor != null && _korpvor.Sys)
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        /// <summary>
        /// Writes the current field values of the loaded record through Update; without a record
        /// nothing happens.
        /// </summary>
        public void SaveData()
        {
            if (_korpvor != null)
            {
                _korpvor.Update();
            }
        }

        /// <summary>
        /// Renames the in-memory record and inserts it as a new row. The instance keeps the new
        /// name afterwards, so later edits work on that copy.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_korpvor != null)
            {
                _korpvor.Name = newname;
                _korpvor.Insert();
            }
        }


        /// <summary>
        /// Static so a record can be removed without loading it. A null or empty name skips the
        /// database delete, but the favourite removal still runs with that name under the
        /// KontrTypen list type.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                imos.Data.Model.Basisdaten.Korp_Vor.Delete(sqlConnect, name, temporary);
            }

            //Delete from favoritelist
            IimosFavoriteList favoriteListService = null;
            if (ServiceLocator.TryResolve<IimosFavoriteList>(out favoriteListService))
            {
                favoriteListService.RemoveFavourite(EnumShare.FavoriteListType.KontrTypen, name);
            }
        }

        /// <summary>
        /// Falls back to a blank record filled by ReadEmptyFields when nothing has been loaded.
        /// Repeated calls return the same instance.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_korpvor == null)
            {
                _korpvor = new Korp_Vor(_sqlConnect);
                _korpvor.ReadEmptyFields();
            }
            return _korpvor;
        }

        /// <summary>
        /// Reuses the existing instance, so Read overwrites the fields of the previous record in
        /// place.
        /// </summary>
        public virtual void LoadData(string Name)
        {
            if (_korpvor == null)
            {
                _korpvor = new Korp_Vor(_sqlConnect);
            }
            _korpvor.Read(Name);

            if (_korpvor != null)
            {
                // An empty right side takes the left side's value. For example Korp "A" with Korp2
                // "" gives Korp2 "A", so both side boxes show the same entry. The copy is only
                // made in memory here.
                if (string.IsNullOrEmpty(_korpvor.CPNam_Korp2))
                {
                    _korpvor.CPNam_Korp2 = _korpvor.CPNam_Korp;
                }
            }

        }

        #region Favoritelist
        /// <summary>
        /// Rejects any type argument that is not a FIELD_ID, and any fields object that is not an
        /// IKorp_Vor, with NotSupportedException. The value itself is read from _korpvor, not from
        /// fields. An id without a case yields null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            var fieldType = type as FIELD_ID?;
            if ((fieldType == null) || (!(fields is IKorp_Vor)))
            {
                throw new NotSupportedException();
            }

            object retVal = null;
            switch (fieldType.Value)
            {
                case FIELD_ID.CPNAM_OB_B:
                    retVal = _korpvor.CPNam_Ob_B;
                    break;

                case FIELD_ID.CPNAM_UN_B:
                    retVal = _korpvor.CPNam_Un_B;
                    break;

                case FIELD_ID.CPNAM_KO_B:
                    retVal = _korpvor.CPNam_Ko_B;
                    break;

                case FIELD_ID.CPNAM_SOCK:
                    retVal = _korpvor.CPNam_Sock;
                    break;

                case FIELD_ID.CPNAM_DRAW:
                    retVal = _korpvor.CPNam_Draw;
                    break;

                case FIELD_ID.CPNAM_RUEC:
                    retVal = _korpvor.CPNam_Ruec;
                    break;

                case FIELD_ID.CPNAM_DOOR:
                    retVal = _korpvor.CPNam_Door;
                    break;

                case FIELD_ID.CPNAM_KORP:
                    retVal = _korpvor.CPNam_Korp;
                    break;

                case FIELD_ID.CPNAM_KORP2:
                    retVal = _korpvor.CPNam_Korp2;
                    break;

                case FIELD_ID.CPNAM_MITS:
                    retVal = _korpvor.CPNam_Mits;
                    break;
                case FIELD_ID.CPNAM_EL_B:
                    retVal = _korpvor.CPNam_El_B;
                    break;

                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Same argument checks as GetComboBoxValue. The left side uses its own left-side image,
        /// while the right side uses the general body-side image.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var fieldType = type as FIELD_ID?;
            if ((fieldType == null) || (!(fields is IKorp_Vor)))
            {
                throw new NotSupportedException();
            }

            ImageSource retVal = null;
            switch (fieldType.Value)
            {
                case FIELD_ID.CPNAM_OB_B:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_OBERBODEN);
                    break;

                case FIELD_ID.CPNAM_UN_B:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_UNTERBODEN);
                    break;

                case FIELD_ID.CPNAM_KO_B:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_KONSTRUKTIONSBODEN);
                    break;

                case FIELD_ID.CPNAM_SOCK:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_SOCKEL);
                    break;

                case FIELD_ID.CPNAM_DRAW:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_SCHUBKASTEN);
                    break;

                case FIELD_ID.CPNAM_RUEC:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_RUECKWAND);
                    break;

                case FIELD_ID.CPNAM_DOOR:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_TUER);
                    break;

                case FIELD_ID.CPNAM_KORP:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_KORPUSSEITELINKS);
                    break;

                case FIELD_ID.CPNAM_KORP2:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_KORPUSSEITE);
                    break;

                case FIELD_ID.CPNAM_MITS:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_MITTELSEITE);
                    break;
                case FIELD_ID.CPNAM_EL_B:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ORDERCP_EINLEGEBODEN);
                    break;

                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Performs only the argument checks shared by the other callbacks and throws
        /// NotSupportedException when they fail.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var fieldType = type as FIELD_ID?;
            if ((fieldType == null) || (!(fields is IKorp_Vor)))
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Writes the typed text into the matching property of _korpvor. Nothing reaches the
        /// database until SaveData or SaveAs is called.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var fieldType = type as FIELD_ID?;
            if ((fieldType == null) || (!(fields is IKorp_Vor)))
            {
                throw new NotSupportedException();
            }

            switch (fieldType.Value)
            {
                case FIELD_ID.CPNAM_OB_B:
                    _korpvor.CPNam_Ob_B = newValue;
                    break;
                case FIELD_ID.CPNAM_UN_B:
                    _korpvor.CPNam_Un_B = newValue;
                    break;
                case FIELD_ID.CPNAM_EL_B:
                    _korpvor.CPNam_El_B = newValue;
                    break;
                case FIELD_ID.CPNAM_DRAW:
                    _korpvor.CPNam_Draw = newValue;
                    break;
                case FIELD_ID.CPNAM_KORP:
                    _korpvor.CPNam_Korp = newValue;
                    break;
                case FIELD_ID.CPNAM_KORP2:
                    _korpvor.CPNam_Korp2 = newValue;
                    break;
                case FIELD_ID.CPNAM_MITS:
                    _korpvor.CPNam_Mits = newValue;
                    break;
                case FIELD_ID.CPNAM_RUEC:
                    _korpvor.CPNam_Ruec = newValue;
                    break;
                case FIELD_ID.CPNAM_DOOR:
                    _korpvor.CPNam_Door = newValue;
                    break;
                case FIELD_ID.CPNAM_SOCK:
                    _korpvor.CPNam_Sock = newValue;
                    break;
                case FIELD_ID.CPNAM_KO_B:
                    _korpvor.CPNam_Ko_B = newValue;
                    break;
            }
        }

        /// <summary>
        /// Looks up the column size from the record's field metadata by column name. Any id without
        /// a case here keeps the initial -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            int retVal = -1;
            var fieldType = type as FIELD_ID?;
            if ((fieldType == null) || (!(fields is IKorp_Vor)))
            {
                throw new NotSupportedException();
            }

            switch (fieldType.Value)
            {
                case FIELD_ID.CPNAM_OB_B:
                    retVal = _korpvor.GetFieldInfo("CPNam_Ob_B").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_UN_B:
                    retVal = _korpvor.GetFieldInfo("CPNam_Un_B").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_EL_B:
                    retVal = _korpvor.GetFieldInfo("CPNam_El_B").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_DRAW:
                    retVal = _korpvor.GetFieldInfo("CPNam_Draw").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_KORP:
                    retVal = _korpvor.GetFieldInfo("CPNam_Korp").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_KORP2:
                    retVal = _korpvor.GetFieldInfo("CPNam_Korp2").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_MITS:
                    retVal = _korpvor.GetFieldInfo("CPNam_Mits").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_RUEC:
                    retVal = _korpvor.GetFieldInfo("CPNam_Ruec").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_DOOR:
                    retVal = _korpvor.GetFieldInfo("CPNam_Door").ColumnSize;
                    break;

                case FIELD_ID.CPNAM_SOCK:
                    retVal = _korpvor.GetFieldInfo("CPNam_Sock").ColumnSize;
                    break;

                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Handles the button next to a favourite combo box. If HistoryTranslation maps the box's
        /// favourite type to a navigable item type, a navigation message is sent. Otherwise a
        /// drawer box opens the drawer dialog.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var floatingComboBox = sender as FavoriteComboBoxPropertyViewModel;
            EnumShare.SelectedObjItemType? selType = HistoryTranslation.GetRight(floatingComboBox.FavoriteType);
            if (floatingComboBox != null && selType != null)
            {
                if (_messageBroker != null)
                {
                    // With nothing selected, an empty folder name is sent.
                    var finalCPName = string.Empty;
                    if (floatingComboBox.SelectedItem != null)
                    {
                        finalCPName = floatingComboBox.SelectedItem.Name;
                    }
                    // The combo box itself is passed as the callback handler, so the navigation
                    // target can report a chosen item back to it.
                    NavigateItemMessage message = new NavigateItemMessage()
                    {
                        HistoryTreeCallbackHandler = floatingComboBox,
                        CurrentType = selType.Value,
                        FieldId = floatingComboBox.FieldId as string,
                        FolderItem = finalCPName,
                    };
                    message.NewOne = true;
                    _messageBroker.TryReceive(message);
                }
            }
            else if (floatingComboBox != null)
            {
                // Only drawer boxes have a fallback action; other types without a navigation
                // mapping do nothing.
                if (floatingComboBox.FavoriteType == EnumShare.FavoriteListType.CD1_DRAW)
                {
                    IimosAPIInterface api = null;
                    // The drawer dialog needs the API from the service locator. The resolve
                    // result, the null test and the error text are handed to
                    // imosLogging.CheckBool, whose result decides whether to continue.
                    if (imosLogging.CheckBool(ServiceLocator.TryResolve<IimosAPIInterface>(out api) && api != null, CoderE.EMGeneralError, SeverityE.Error,
                      "KonstruktionsregelnPropertyGridViewModel.comboBoxPropertyViewModel_OnButtonClick(object, EventArgs): IimosAPIInterface not available in ServiceLocator"))
                    {
                        // This API type does not offer the dialog, so the user gets a warning box
                        // and the handler stops.
                        if (api is imosGenAPIInterface)
                        {
                            var apiNotSupportedCaption = Translation.Translate(99999, Res.spProductName/*"<PRODUCTNAME>"*/);
                            var apiNotSupportedMessage = Translation.Translate(9909, Res.spDialogNotSupported/*"Dieser Dialog steht leider nur im CAD zur Verfügung."*/);
                            MessageBoxHelper msgBox = new MessageBoxHelper(apiNotSupportedCaption, apiNotSupportedMessage, MessageBoxImage.Warning, null);
                            msgBox.ShowOKBox();

                            return;
                        }

                        // The dialog's owner defaults to the UI dispatcher's window. A
                        // MAIN_WINDOW_HANDLE setting, when present, replaces it.
                        var windowHandle = this.UIDispatcher.WindowHandle;
                        if (_appSettings != null)
                        {
                            var settingResult = _appSettings.GetSetting(APPSetting.MAIN_WINDOW_HANDLE);
                            if (settingResult != null)
                            {
                                windowHandle = (IntPtr)settingResult;
                            }
                        }
                        // The current selection, or an empty string, goes in by ref. When
                        // DoDrawerDlg returns true, the name it returned is selected in the combo
                        // box.
                        var selectedDrawerType = floatingComboBox.SelectedItem != null ? floatingComboBox.SelectedItem.Name : string.Empty;
                        if (api.DoDrawerDlg(ref selectedDrawerType, windowHandle))
                        {
                            floatingComboBox.SelectItemByName(selectedDrawerType);
                        }
                    }
                }
            }
        }
        #endregion
    }
}

/*
 * Edits one Divdata record in a property grid. FillPropertyGrid reads the record by name into
 * _divdata, shows its picture as Image1 and rebuilds the grid from one group of editors plus the
 * used-by group. Each editor is created with a FIELD_ID key, and the Get/Set overrides map that
 * key onto Divdata fields, so a key must be handled consistently across them. Picture names are
 * resolved against the system folder taken from the IMOSPATH_SYS setting in the constructor. Save,
 * save-as and delete all act on the same _divdata field.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using imos.MVVMHelper;
using EnumShare;
using ElementManagerControl.Services.Message;
using static ElementManagerControl.HelperClassen.HistoryTranslation;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class TrennprinzipienPropertyGridViewModel : BasePropertyGridViewModel
    {
        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;


        /// <summary>
        /// Keys passed to the editor factories and switched on in every accessor override below.
        /// The accessors handle the connector and dowel keys, but FillGroupProperty_Data creates no
        /// editor for them.
        /// </summary>
        private enum FIELD_ID
        {
            CUTCONT,
            CUTPRFL,
            CUTPRFR,
            VERBINDER,
            VERBINDER_LINEARE_UNTERTEILUNG,
            DUEBEL,
            DUEBEL_LINEARE_UNTERTEILUNG,
            TEXT,
            PICTURE
        }

        /// <summary>
        /// Current record, shared by the grid builders, the accessors and the menu functions. It is
        /// null until FillPropertyGrid or GetMainDataBaseItem sets it.
        /// </summary>
        protected Divdata _divdata;


        /// <summary>
        /// Kept in a field so its InitialDir can be set after the factory creates it.
        /// </summary>
        private TextBoxWithOpenFiledialogPropertyViewModel zeichnungsname;

        private FavoriteComboBoxPropertyViewModel _trennKontur;
        /// <summary>
        /// These properties expose the combo boxes built in FillGroupProperty_Data. Each grid
        /// rebuild replaces them.
        /// </summary>
        public FavoriteComboBoxPropertyViewModel TrennKontur
        {
            get { return _trennKontur; }
            set { _trennKontur = value; }
        }

        private FavoriteComboBoxPropertyViewModel _profilLinks;
        public FavoriteComboBoxPropertyViewModel ProfilLinks
        {
            get { return _profilLinks; }
            set { _profilLinks = value; }
        }


        private FavoriteComboBoxPropertyViewModel _profilRechts;
        public FavoriteComboBoxPropertyViewModel ProfilRechts
        {
            get { return _profilRechts; }
            set { _profilRechts = value; }
        }

        #region defines

        /// <summary>
        /// Both stay empty when no settings service is registered or the setting is missing. In
        /// that case "&lt;SYS&gt;" is replaced by an empty string, and bare picture names are
        /// looked up relative to the current directory.
        /// </summary>
        protected string _imossyspath = string.Empty;
        protected string _articlepicpath = string.Empty;


        public TrennprinzipienPropertyGridViewModel() : base()
        {

            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);

            //-----------------------
            if (ServiceLocator.TryResolve(out IApplicationSettings applicationSettings))
            {
                var imossyspath = applicationSettings.GetSetting("IMOSPATH_SYS");
                if (imossyspath != null)
                {
                    _imossyspath = imossyspath.ToString();
                    _articlepicpath = imossyspath.ToString();
                    // This is plain concatenation, so the setting must end in a backslash. For
                    // example, "C:\SYS\" gives "C:\SYS\Info\Principles\".
                    _articlepicpath += @"Info\Principles\";
                }
            }


        }
        protected override void Initialize()
        {
            base.Initialize();

        }
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }
        #endregion

        #region Getter and Setter

        public override void FillPropertyGrid(string name)
        {
            // Reset first so a record without a picture doesn't keep the previous record's image.
            Image1 = null;
            Image2 = null;

            _divdata = LoadData(name);

            if (_divdata != null)
            {
                this.Name = _divdata!.Name;
                string pic = _divdata!.Picture;
                // Image1 stays null for an empty picture name or when ShowImage cannot load the
                // file.
                if (!String.IsNullOrEmpty(pic))
                {
                    Image1 = ShowImage(pic);
                }
            }

            this.CreateProperties();
        }
        public void CreateProperties()
        {
            // The replacement collection is filled before DestroyProperties releases the current
            // editors, then swapped in. PropertyGridVisible is raised as well so bindings
            // re-evaluate it.
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel grp0 = FillGroupProperty_Data();
            properties.Add(grp0);

            AddDbUsedByGroup(properties, _divdata);

            DestroyProperties();

            this.Properties = properties;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        #region 1. Objekt Information

        private GroupPropertyViewModel FillGroupProperty_Data()
        {
            GroupPropertyViewModel grp = new GroupPropertyViewModel();
            grp.Label = Translate(19713, "Grundeinstellungen");
            grp.Icon = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.EM_CUTTINGPRINCIPLE_16);
            grp.Image = ResourceHelper.GetImageSourceFromConstantResource(
                WPFFramework.HelperClassen.ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            // Without a loaded record the group keeps only its label and images and has no
            // editors.
            if (_divdata != null)
            {

                // The contour combo box draws on the contour favourite list, and both profile
                // combo boxes below use the material-profile list.
                this._trennKontur = CreateFavoriteEditableComboBox(7290
                                , "Trennkontur"
                                , FIELD_ID.CUTCONT
                                , _divdata
                                , FavoriteListType.File_Contour
                                , null);

                grp.Properties.Add(this._trennKontur);


                this._profilLinks = CreateFavoriteEditableComboBox(7291
                                , "Profil Schnittkante links"
                                , FIELD_ID.CUTPRFL
                                , _divdata
                                , FavoriteListType.File_MaterialProfile
                                , null);

                grp.Properties.Add(this._profilLinks);

                this._profilRechts = CreateFavoriteEditableComboBox(7292
                                , "Profil Schnittkante rechts"
                                , FIELD_ID.CUTPRFR
                                , _divdata
                                , FavoriteListType.File_MaterialProfile
                                , null);

                grp.Properties.Add(this._profilRechts);

                grp.Properties.Add(
                                CreateCommentTextBox(1220
                                , "Beschreibung"
                                , FIELD_ID.TEXT
                                , _divdata)
                                );

                this.zeichnungsname = CreateTextBoxWithOpenFiledialog(5737
                                    , "Zeichnung"
                                    , FIELD_ID.PICTURE
                                    , _divdata);
                // "<SYS>" is the same placeholder that ShowImage replaces with the system path
                // when it resolves a picture.
                this.zeichnungsname.InitialDir = @"<SYS>\Info\Principles\";

                grp.Properties.Add(this.zeichnungsname);

                grp.Properties.Add(new EmptyPropertyViewModel());

            }


            return grp;
        }

        #endregion
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags retValue = new ContentBaseItemViewModel.StatusFlags();

            // Only a loaded record with Sys set is reported as write protected. With no record,
            // the default flags are returned.
            if ((_divdata != null) && (_divdata.Sys))
            {
                retValue = retValue | ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return retValue;
        }

        #endregion

        #region MenuBarFunctions
        public void SaveData()
        {
            if (_divdata != null)
            {
                _divdata!.Update();
            }


        }

        public void SaveAs(string newname)
        {

            if (_divdata != null)
            {
                // Renames the loaded object itself, and Insert stores it as a new record.
                // Afterwards _divdata refers to the copy, so later SaveData calls update the copy.
                _divdata!.Name = newname;
                _divdata!.Insert();
            }


        }



        public static void DeleteData(imos.Data.ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // A null or empty name skips the record delete.
                Divdata.Delete(sqlConnect, name, temporary);
            }

            // The favourite entry is removed from the File_diverse list whenever a favourite list
            // is registered, even if the name was empty and nothing was deleted.
            if (ServiceLocator.TryResolve(out IimosFavoriteList favouriteList))
            {
                favouriteList.RemoveFavourite(FavoriteListType.File_diverse, name);
            }
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // Lazily creates an unsaved record with empty fields, so callers always get an object.
            if (_divdata == null)
            {
                _divdata = new Divdata(_sqlConnect);
                _divdata.ReadEmptyFields();
            }

            return _divdata;
        }

        #endregion

        #region Load-Save Helperfunctions


        public virtual Divdata LoadData(string Name)
        {

            Divdata data = new Divdata(_sqlConnect);

            data.Read(Name);

            return data;
        }





        public BitmapImage ShowImage(string pic)
        {
            // Returns null for a blank name, for a file that does not exist, or when any exception
            // occurs (which is logged). Callers therefore only need a null check.
            BitmapImage bi3 = null;
            try
            {
                if (!String.IsNullOrWhiteSpace(pic))
                {
                    // Only a leading placeholder is replaced. "<SYS>" anywhere else in the string
                    // is left as text.
                    if (pic.StartsWith(@"<SYS>"))
                    {
                        pic = pic.Replace(@"<SYS>", _imossyspath);
                    }
                    // Doubled backslashes are collapsed, which covers a system path ending in a
                    // backslash followed by "\Info". For example "C:\SYS\\Info\a.png" becomes
                    // "C:\SYS\Info\a.png". A leading pair, as in a network share path, is kept.
                    bool networkPath = pic.StartsWith(@"\\");
                    pic = pic.Replace(@"\\", @"\");
                    if (networkPath)
                    {
                        pic = @"\" + pic;
                    }
                    string pic_path = string.Empty;
                    // A name containing any backslash is used as the path as it stands. A bare
                    // name such as "a.png" is joined to the Info\Principles folder, giving
                    // "C:\SYS\Info\Principles\a.png" for system path "C:\SYS\".
                    if (pic.Contains(@"\"))
                    {
                        pic_path = pic;
                    }
                    else
                    {
                        pic_path = _articlepicpath + pic;
                    }

                    // A missing file is not treated as an error; bi3 simply stays null.
                    if (File.Exists(pic_path))
                    {
                        bi3 = new BitmapImage();
                        bi3.BeginInit();
                        // OnLoad serves later requests for image data from memory, and
                        // DelayCreation postpones decoding until the image is first needed.
                        bi3.CacheOption = BitmapCacheOption.OnLoad;
                        bi3.CreateOptions = BitmapCreateOptions.DelayCreation;
                        // Uri needs an absolute path here. A relative path such as "a.png" throws,
                        // and the catch below logs it.
                        bi3.UriSource = new Uri(pic_path);
                        bi3.EndInit();
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.IMOS, SeverityE.ERROR, "TrennprinzipienPropertyGridViewModel-> ShowImage Error:" + ex.ToString());
            }

            return bi3;
        }


        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // The as-cast yields null unless T is FIELD_ID, so keys from other view models throw
            // NotSupportedException, as do records that aren't IDivdata. The same guard opens
            // every accessor below.
            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }
            IDivdata data = (IDivdata)fields;

            object retValue = null;

            // Only the five combo-box keys yield a value; every other key returns null. VERBINDER
            // reads Dowel and DUEBEL reads Connector. SetComboBoxValue writes the same pairing, so
            // a value written through a key reads back through that key.
            switch (id)
            {
                case FIELD_ID.CUTCONT:
                    retValue = data.CutCont;
                    break;

                case FIELD_ID.CUTPRFL:
                    retValue = data.CutPrfl;
                    break;

                case FIELD_ID.CUTPRFR:
                    retValue = data.CutPrfr;
                    break;

                case FIELD_ID.DUEBEL:
                    retValue = data.Connector;
                    break;

                case FIELD_ID.VERBINDER:
                    retValue = data.Dowel;
                    break;

            }

            return retValue;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }

            ImageSource retValue = null;

            // Icons exist for the seven field keys. TEXT and PICTURE return null.
            switch (id)
            {
                case FIELD_ID.CUTCONT:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_TRENNKONTUR);
                    break;

                case FIELD_ID.CUTPRFL:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_PROFILSCHNITTKANTELINKS);
                    break;

                case FIELD_ID.CUTPRFR:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_PROFILSCHNITTKANTERECHTS);
                    break;

                case FIELD_ID.DUEBEL:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_DOWEL);
                    break;

                case FIELD_ID.VERBINDER:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_VERBINDER);
                    break;

                case FIELD_ID.VERBINDER_LINEARE_UNTERTEILUNG:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_VERBINDER_LINTEIL);
                    break;

                case FIELD_ID.DUEBEL_LINEARE_UNTERTEILUNG:
                    retValue = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_TRENNPRZ_DOWEL_LINTEIL);
                    break;

            }

            return retValue;
        }

        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }

            string retValue = null;
            // Labels exist for the same seven keys. TEXT and PICTURE fall into the default and
            // return null.
            switch (id)
            {

                case FIELD_ID.CUTCONT:
                    retValue = Translate(16500, "Trennkontur");
                    break;

                case FIELD_ID.CUTPRFL:
                    retValue = Translate(16501, "Schnittkante Links");
                    break;

                case FIELD_ID.CUTPRFR:
                    retValue = Translate(16502, "Schnittkante Rechts");
                    break;

                case FIELD_ID.VERBINDER:
                    retValue = Translate(16503, "Verbinder");
                    break;

                case FIELD_ID.VERBINDER_LINEARE_UNTERTEILUNG:
                    retValue = Translate(16504, "Verbinder lineare Unterteilung");
                    break;

                case FIELD_ID.DUEBEL:
                    retValue = Translate(16505, "Dübel");
                    break;

                case FIELD_ID.DUEBEL_LINEARE_UNTERTEILUNG:
                    retValue = Translate(16506, "Dübel lineare Unterteilung");
                    break;

                default:
                    retValue = null;
                    break;
            }

            return retValue;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }

            // Unlike the other getters, an unmatched key gives an empty string rather than null.
            // The combo-box keys take that path.
            string retValue = string.Empty;
            IDivdata data = (IDivdata)fields;

            if (id.HasValue)
            {
                switch (id.Value)
                {

                    case FIELD_ID.VERBINDER_LINEARE_UNTERTEILUNG:
                        retValue = data.Ltcon;
                        break;

                    case FIELD_ID.DUEBEL_LINEARE_UNTERTEILUNG:
                        retValue = data.LtDowel;
                        break;

                    case FIELD_ID.TEXT:
                        retValue = data.Description;
                        break;

                    case FIELD_ID.PICTURE:
                        retValue = data.Picture;
                        break;
                }
            }

            return retValue;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }

            IDivdata data = (IDivdata)fields;

            if (id.HasValue)
            {
                switch (id.Value)
                {
                    // The connector and dowel keys are ignored here. They are written only through
                    // SetComboBoxValue, using the selected element's key.
                    case FIELD_ID.VERBINDER:
                        break;
                    case FIELD_ID.DUEBEL:
                        break;

                    case FIELD_ID.VERBINDER_LINEARE_UNTERTEILUNG:
                        data.Ltcon = newValue;
                        break;

                    case FIELD_ID.DUEBEL_LINEARE_UNTERTEILUNG:
                        data.LtDowel = newValue;
                        break;

                    // The contour and both profile fields store the text exactly as entered.
                    case FIELD_ID.CUTCONT:
                        data.CutCont = newValue;
                        break;

                    case FIELD_ID.CUTPRFL:
                        data.CutPrfl = newValue;
                        break;

                    case FIELD_ID.CUTPRFR:
                        data.CutPrfr = newValue;
                        break;

                    case FIELD_ID.TEXT:
                        data.Description = newValue;
                        break;

                    case FIELD_ID.PICTURE:
                        // Only the file name is stored, while the preview uses the full chosen
                        // path. For example, choosing "D:\pics\a.png" stores "a.png" and previews
                        // D:\pics\a.png. A later FillPropertyGrid passes "a.png" to ShowImage,
                        // which looks for it in the Info\Principles folder.
                        string drawer = Path.GetFileName(newValue);
                        data.Picture = drawer;
                        Image1 = ShowImage(newValue);
                        break;
                }
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {

            // -1 is returned for keys that have no mapped column.
            int retValue = -1;

            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }

            IDivdata data = (IDivdata)fields;

            if (id.HasValue)
            {
                switch (id.Value)
                {

                    case FIELD_ID.CUTCONT:
                        // Limits come from the column size that the record's field info reports
                        // for each column name. The strings must match the record's column names.
                        retValue = data.GetFieldInfo("CutCont").ColumnSize;
                        break;

                    case FIELD_ID.CUTPRFL:
                        retValue = data.GetFieldInfo("CutPrfl").ColumnSize;
                        break;

                    case FIELD_ID.CUTPRFR:
                        retValue = data.GetFieldInfo("CutPrfr").ColumnSize;
                        break;

                    case FIELD_ID.TEXT:
                        retValue = data.GetFieldInfo("DESCRIPTION").ColumnSize;
                        break;

                    case FIELD_ID.PICTURE:
                        retValue = data.GetFieldInfo("PICTURE").ColumnSize;
                        break;
                }
            }

            return retValue;
        }


        protected override void SetComboBoxValue<T>(IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            Nullable<FIELD_ID> id = type as Nullable<FIELD_ID>;
            if (id == null || (fields is IDivdata) == false)
            {
                throw new NotSupportedException();
            }

            IDivdata data = (IDivdata)fields;

            // Only the connector and dowel keys are written, each with the selected element's Key;
            // every other key is ignored.
            switch (id.Value)
            {
                case FIELD_ID.VERBINDER: data.Dowel = newValue.Key; break;
                case FIELD_ID.DUEBEL: data.Connector = newValue.Key; break;
            }
        }
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel comboBoxPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            // The favourite type is mapped to an object type by GetRight. Without a mapped type or
            // a message broker, the click does nothing.
            Nullable<SelectedObjItemType> type = GetRight(comboBoxPropertyViewModel.FavoriteType);

            if (comboBoxPropertyViewModel != null && type.HasValue && _messageBroker != null)
            {
                string name = string.Empty;
                // With no selection, the message carries an empty name.
                if (comboBoxPropertyViewModel.SelectedItem != null)
                {
                    name = comboBoxPropertyViewModel.SelectedItem.Name;
                }
                // The combo box goes into the message as HistoryTreeCallbackHandler together with
                // its FieldId, and NewOne is always true here.
                _messageBroker.TryReceive<INavigateItemMessage>(
                        new NavigateItemMessage()
                        {
                            HistoryTreeCallbackHandler = comboBoxPropertyViewModel,
                            CurrentType = type.Value,
                            FieldId = comboBoxPropertyViewModel.FieldId,
                            FolderItem = name,
                            NewOne = true
                        }
                    );

            }
        }
        #endregion

    }

}

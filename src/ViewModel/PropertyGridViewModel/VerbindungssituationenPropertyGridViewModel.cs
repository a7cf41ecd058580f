/*
 * Builds and backs the property grid for one connection situation record. FillPropertyGrid loads
 * the record by name, reads the connector folder setting, builds the setting groups and then
 * renders the preview image from the photo field. The field editors are created with FIELD_ID keys
 * and call back into the Get/Set overrides, which cast the passed data object to IConnectionSitu
 * and map each key to one property. Save, save-as and delete write the record and pass the same
 * name on to the dependent connection and article XML groups. Preview paths may start with
 * placeholder prefixes, which are expanded from environment settings cached in static fields
 * shared by every instance.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using EnumShare;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Every editor it creates carries a FIELD_ID value, and the overridden Get/Set methods below
    /// use that value to decide which record property to read or write.
    /// </summary>
    public class VerbindungssituationenPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Connectionsitu liste für z.b aussenanwendung
        /// </summary>
        private IimosDataList _dataList = null;
        /// <summary>
        /// Resolved in the constructor and used only by the instance DeleteData, which removes the
        /// deleted name from the connection situation favourites.
        /// </summary>
        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Keys handed to the Create* helpers. A key that a Get method does not handle falls
        /// through to that method's default: an empty string, -1, false or null.
        /// </summary>
        private enum FIELD_ID
        {
            BESCHREIBUNG,
            VORANSICHT,
            SUCHRADIUS,
            CB_PARALLELE_VERBINDUNG,
            PARALLELE_VERBINDUNG_CONDITION,
            CB_PREFER_BIGGEST_OVERLAY,
        }

        /// <summary>
        /// When true, CreateProperties leaves out the connections group. SaveData and SaveAs then
        /// skip their connection updates unless a group is still left over from an earlier call.
        /// </summary>
        public bool IsImport { get; set; }

        #region Datenfelder

        /// <summary>
        /// The record being shown. LoadData replaces it on every FillPropertyGrid, and
        /// GetMainDataBaseItem creates an empty one when it is null.
        /// </summary>
        protected ConnectionSitu _connectionsitu;
        protected IimosAPIInterface _imosInterface;
        private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;
        /// <summary>
        /// CONNECTOR_PATH setting with a trailing backslash added. It becomes the photo field's
        /// InitialDir, which GetVorschaubild uses as the folder for bare file names.
        /// </summary>
        private string _str_IvisPath;
        /// <summary>
        /// Kept so that SaveData, SaveAs and SetChange can forward their work to the connections
        /// group.
        /// </summary>
        private VerbindungssituationVerbindungenGroupViewModel _connectionsPropertyViewModel;
        /// <summary>
        /// Preview file field. Its OnImageShiftChange handler is attached in FillDefaultSettings
        /// and detached in Deinitialize.
        /// </summary>
        private TextBoxWithOpenFiledialogPropertyViewModel _tbPhoto;

        #endregion

        #region Ctor

        /// <summary>
        /// TryResolve leaves a field null when no service is registered. _imosInterface is
        /// null-checked wherever it is used.
        /// </summary>
        public VerbindungssituationenPropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
            ServiceLocator.TryResolve(out _imosInterface);          
        }

        #endregion
        
        protected override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Detaches the handler added in FillDefaultSettings before the base teardown runs.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_tbPhoto != null)
            {
                _tbPhoto.OnImageShiftChange -= _tbPhoto_OnImageShiftChange;
            }
            base.Deinitialize();
        }

        #region Overrides of BaseElementViewModel

        public override void FillPropertyGrid(string name)
        {
            // LoadData is virtual, so the null check covers overrides that return no record. In
            // that case the name and connector path are left unchanged.
            _connectionsitu = LoadData(name);

            if (_connectionsitu != null)
            {
                Name = _connectionsitu.Name;
                IimosAPIInterface api = null;
                ServiceLocator.TryResolve(out api);
                if (api != null)
                {
                    // The setting is written straight into _str_IvisPath. Without the API service,
                    // the value from an earlier call stays in place.
                    api.GetImosEnvSetting("CONNECTOR_PATH", out _str_IvisPath);
                }
                // Makes the folder end in a separator, e.g. "C:\conn" becomes "C:\conn\". An empty
                // setting is left empty.
                if (!string.IsNullOrEmpty(_str_IvisPath) && !_str_IvisPath.EndsWith("\\"))
                {
                    _str_IvisPath = _str_IvisPath + "\\";
                }
            }
           
            // The order matters: CreateProperties creates _tbPhoto and sets its ImagePath, and
            // GetVorschaubild reads both, so the image can only be built afterwards.
            CreateProperties();
            Image1 = GetVorschaubild();
            Image2 = null;
        }

        /// <summary>
        /// Builds the groups in display order. The basic settings group is always added, the
        /// connections group only when IsImport is false, the article XML group only when the
        /// dongle feature is present, and the used-by group last. It needs _connectionsitu to be
        /// loaded, because the group builders read its members.
        /// </summary>
        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> propertyViewModels = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel groupProperty = FillDefaultSettings();
            groupProperty.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            propertyViewModels.Add(groupProperty);

            if (!IsImport)
            {
                VerbindungssituationVerbindungenGroupViewModel groupProperty5 = FillGroupProperty_VerbindungenGroup();
                propertyViewModels.Add(groupProperty5);
            }

            bool xmlDesigner =
                DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.ART_FEATURE_ARTICLE_XML_ITEM_DSIGNER);

            if (xmlDesigner)
            {
                _articleXmlGroup = FillGroupProperty_ArticleXml();
                propertyViewModels.Add(_articleXmlGroup);
            }

            AddDbUsedByGroup(propertyViewModels, _connectionsitu);

            // The previous property view models are destroyed before the new collection is
            // assigned. The two notifications then make the grid rebind and re-check its
            // visibility.
            base.DestroyProperties();
            Properties = propertyViewModels;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Numeric IDs with German fallback texts are passed to Translate for the labels. Each call
        /// creates a new _tbPhoto and attaches the image-shift handler to it.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel groupProperty = new GroupPropertyViewModel()
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA),
                Properties = {CreateTextBox(18011, "Beschreibung", FIELD_ID.BESCHREIBUNG, _connectionsitu)}
            };

            _tbPhoto = CreateTextBoxWithOpenFiledialog(7927, "Voransicht", FIELD_ID.VORANSICHT, _connectionsitu);
            _tbPhoto.InitialDir = _str_IvisPath;//extene路径覆盖
            _tbPhoto.OnImageShiftChange += _tbPhoto_OnImageShiftChange;
            groupProperty.Properties.Add(_tbPhoto);
            
            groupProperty.Properties.Add(CreateNumTextBox(10201, "Suchradius", FIELD_ID.SUCHRADIUS, _connectionsitu, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
            // The stored file name from the record becomes the field's path, which GetImagePath
            // reads when the preview is rendered.
            _tbPhoto.ImagePath = _connectionsitu.Photo;

            groupProperty.Properties.Add(CreateCheckBox(4880, "Parallele Verbindung bevorzugen", FIELD_ID.CB_PARALLELE_VERBINDUNG, _connectionsitu));

            groupProperty.Properties.Add(CreateFavoriteEditableComboBox(11401, "Bedingung", FIELD_ID.PARALLELE_VERBINDUNG_CONDITION, _connectionsitu, FavoriteListType.VERB_SITUATION_PARALLEL_VERBINDUNG_CONDITIONS ,  null));

            groupProperty.Properties.Add(CreateCheckBox(4749, "Größte Auflage bevorzugen", FIELD_ID.CB_PREFER_BIGGEST_OVERLAY, _connectionsitu));

            groupProperty.Properties.Add(new EmptyPropertyViewModel());
            
            return groupProperty;
        }

        /// <summary>
        /// The group is keyed by the record name, and SaveData and SaveAs later call it with that
        /// name.
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            return new ArticleXmlItemGroupPropertyViewModel(WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE.ARTICLE_XML_BY_CONNSITU, _connectionsitu.Name);
        }

        private GroupPropertyViewModel FillGroupProperty_RulesPartsearch()
        {
            GroupPropertyViewModel groupProperty = new GroupPropertyViewModel()
            {
                Label = Translate(4879, "Regeln für die Bauteilsuche"),
                Properties = { new EmptyPropertyViewModel() }
            };

            return groupProperty;
        }

        /// <summary>
        /// Name was set from the record in FillPropertyGrid. The group is stored in
        /// _connectionsPropertyViewModel so that later saves can reach it.
        /// </summary>
        private VerbindungssituationVerbindungenGroupViewModel FillGroupProperty_VerbindungenGroup()
        {
            _connectionsPropertyViewModel = new VerbindungssituationVerbindungenGroupViewModel(Name, _connectionsitu)
            {

                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNSITU_VERBINDUNGEN),
                Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONNECTION_16),
            };

            return _connectionsPropertyViewModel;
        }

        /// <summary>
        /// A record with Sys set is reported as write protected. A missing record, or one without
        /// Sys, gives NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_connectionsitu != null && _connectionsitu.Sys)
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// The connections group is updated and the change flag cleared only when Update reports
        /// more than zero and the group exists. The article XML group is saved whatever Update
        /// returns. Nothing happens when no record is loaded.
        /// </summary>
        public void SaveData()
        {
            if (_connectionsitu != null)
            {
                if (_connectionsitu.Update() > 0 && _connectionsPropertyViewModel != null)
                {
                    _connectionsPropertyViewModel.Update();
                    SetChange(false);
                }
                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.SaveData();
                }

            }
        }

        /// <summary>
        /// Renames the loaded record in memory and inserts it as a new row. The connections are
        /// copied under the new name only when Insert reports more than zero, while the article XML
        /// group is copied in every case.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_connectionsitu != null)
            {
                //neuer Name gleich geänderter Name
                _connectionsitu.Name = newname;
                if (_connectionsitu.Insert() > 0 && _connectionsPropertyViewModel != null)
                {
                    _connectionsPropertyViewModel.SaveAs(newname);
                }

                if (_articleXmlGroup != null)
                {
                    _articleXmlGroup.SaveAs(newname);
                }
            }
        }

        /// <summary>
        /// Deletes the record permanently, with temporary set to false. Only when that delete
        /// reports more than zero rows are the connection attributes, the connections and the
        /// favourite entry removed and true returned. Otherwise it returns false and touches
        /// nothing else.
        /// </summary>
        public bool DeleteData(string itemName)
        {
            bool result = false;
            bool temporary = false;

            int childCount = ConnectionSitu.Delete(_sqlConnect, itemName, temporary);
            if (childCount > 0)
            {
                //NachGemäß dem Löschen The 081-Verbindungen auch löschen
                ConnectionsAttrCollection.Delete(_sqlConnect,itemName);
                ConnectionsCollection.Delete(_sqlConnect, itemName);
                _favouriteList.RemoveFavourite(FavoriteListType.VERBINDUNGSSITUATIONEN, itemName);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Unlike the instance overload, this one removes the attributes and connections before the
        /// record and does not check any result. It does nothing for a null or empty name, and
        /// passes temporary through to ConnectionSitu.Delete.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                //NachGemäß dem Löschen The 081-Verbindungen auch löschen
                ConnectionsAttrCollection.Delete(sqlConnect, name);
                ConnectionsCollection.Delete(sqlConnect, name);
                ConnectionSitu.Delete(sqlConnect, name, temporary);
            }
        }

        #region Abstract members of BasePropertyGridViewModel

        /// <summary>
        /// Creates an empty record on first access, so callers always get a non-null data object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_connectionsitu == null)
            {
                _connectionsitu = new ConnectionSitu(_sqlConnect);
                _connectionsitu.ReadEmptyFields();
            }
            return _connectionsitu;
            
        }

        #region Load


        /// <summary>
        /// The API preload runs before the read when the interface is available. A new
        /// ConnectionSitu is returned whatever Read finds.
        /// </summary>
        public virtual ConnectionSitu LoadData(string Name)
        {
            if (_imosInterface != null)
            {
                _imosInterface.ImosPreLoadConnectionSituation(Name);
            }
            ConnectionSitu connectionSitu = new ConnectionSitu(_sqlConnect);
            connectionSitu.Read(Name);
            return connectionSitu;
        }
        #endregion


        /// <summary>
        /// Rejects keys that are not FIELD_ID and data that is not IConnectionSitu. The local
        /// _connectionsitu hides the field, so writes go to the passed object.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (type as FIELD_ID? == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }
            IConnectionSitu _connectionsitu = (IConnectionSitu)fields;

            FIELD_ID value = (FIELD_ID)(type as FIELD_ID?);
            switch (value)
            {
                case FIELD_ID.BESCHREIBUNG:
                    {
                        _connectionsitu.Text_Short = newValue;
                        break;
                    }
                case FIELD_ID.VORANSICHT:
                    {
                        // A null value is ignored. Only the file name is stored, e.g.
                        // "C:\pics\a.png" is saved as "a.png". The preview is then rebuilt from
                        // _tbPhoto.ImagePath.
                        if (newValue != null)
                        {
                            _connectionsitu.Photo = Path.GetFileName(newValue);
                            Image1 = GetVorschaubild();
                            OnPropertyChanged(() => Image1);
                        }
                        break;
                    }
                case FIELD_ID.SUCHRADIUS:
                    {
                        // Snapradi changes only through the callback that the converter invokes
                        // with the parsed value.
                        DataFieldConverter.ConvertFloatFromString(newValue, delegate (float f)
                        {
                            _connectionsitu.Snapradi = f;
                        });
                        break;
                    }
                // Text typed for the condition goes to the same Exclude column that a combo
                // selection writes.
                case FIELD_ID.PARALLELE_VERBINDUNG_CONDITION:
                    {
                        _connectionsitu.Exclude = newValue;
                        break;
                    }
            }
        }


        /// <summary>
        /// Maps the two checkbox keys to their flags. Any other key is ignored.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            if (type as FIELD_ID? == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }
            IConnectionSitu _connectionsitu = (IConnectionSitu)fields;

            FIELD_ID value = (FIELD_ID)(type as FIELD_ID?);

            switch (value)
            {
                case FIELD_ID.CB_PARALLELE_VERBINDUNG:
                    {
                        _connectionsitu.PreferParallel = newValue;
                        break;
                    }
                case FIELD_ID.CB_PREFER_BIGGEST_OVERLAY:
                    {
                        _connectionsitu.PreferBiggestOverlay = newValue;
                        break;
                    }
            }
        }

        /// <summary>
        /// A combo selection stores the element's Key in Exclude. Every other key is ignored.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            if (type as FIELD_ID? == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }
            IConnectionSitu _connectionsitu = (IConnectionSitu)fields;

            FIELD_ID value = (FIELD_ID)(type as FIELD_ID?);

            if (value == FIELD_ID.PARALLELE_VERBINDUNG_CONDITION)
            {
                _connectionsitu.Exclude = newValue.Key;
            }
        }

        #endregion

        #region Get methods

        /// <summary>
        /// The checkbox keys and the condition key return an empty string. The condition value is
        /// read through GetComboBoxValue instead.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            if (type as FIELD_ID? == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }
            
            String result = string.Empty;
            
            IConnectionSitu _connectionsitu = (IConnectionSitu) fields;
            
            FIELD_ID value = (FIELD_ID) (type as FIELD_ID?);
            switch (value)
            {
                case FIELD_ID.BESCHREIBUNG:
                    result = _connectionsitu.Text_Short;
                    break;
                
                case FIELD_ID.VORANSICHT:
                     result = _connectionsitu.Photo;
                    break;
                
                case FIELD_ID.SUCHRADIUS:
                    result = DataFieldConverter.
                        ConvertToString(_connectionsitu.Snapradi);
                    break;
                
            }

            return result;
        }

        /// <summary>
        /// Lengths come from the column sizes of the named fields. SUCHRADIUS gives 0, and keys
        /// without a case, such as the checkboxes, give -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            if ((type as FIELD_ID?) == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }

            IConnectionSitu _connectionsitu = (IConnectionSitu) fields;

            int result = -1;

            FIELD_ID value = (FIELD_ID) (type as FIELD_ID?);

            switch (value)
            {
                case FIELD_ID.BESCHREIBUNG:
                    result = _connectionsitu.GetFieldInfo("TEXT_SHORT").ColumnSize;
                    break;
                case FIELD_ID.VORANSICHT:
                    result = _connectionsitu.GetFieldInfo("PHOTO").ColumnSize;
                    break;
                case FIELD_ID.SUCHRADIUS:
                    result = 0;
                    break;
                case FIELD_ID.PARALLELE_VERBINDUNG_CONDITION:
                    result = _connectionsitu.GetFieldInfo("EXCULDE").ColumnSize;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Keys that are not checkboxes return false.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            if ((type as FIELD_ID?) == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }
            bool result =false;

            IConnectionSitu _connectionsitu = (IConnectionSitu) fields;

            FIELD_ID value = (FIELD_ID) (type as FIELD_ID?);

            switch (value)
            {
                case FIELD_ID.CB_PARALLELE_VERBINDUNG:
                    result =_connectionsitu.PreferParallel;
                    break;
                case FIELD_ID.CB_PREFER_BIGGEST_OVERLAY:
                    result =_connectionsitu.PreferBiggestOverlay;
                    break;
                
            }
            return result;
        }

        /// <summary>
        /// Only the condition key has a value, the raw Exclude string. Every other key returns
        /// null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            object result = null;

            if ((type as FIELD_ID?) == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }

            IConnectionSitu _connectionsitu = (IConnectionSitu) fields;

            FIELD_ID value = (FIELD_ID) (type as FIELD_ID?);

            switch (value)
            {
                case FIELD_ID.PARALLELE_VERBINDUNG_CONDITION:
                    result = _connectionsitu.Exclude;
                    break;
            }

            return result;
        }

        /// <summary>
        /// The checkboxes and the condition all share the NO_IMAGE resource.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            if ((type as FIELD_ID?) == null || !(fields is IConnectionSitu))
            {
                throw new NotSupportedException();
            }

            ImageSource result = null;

            FIELD_ID value = (FIELD_ID) (type as FIELD_ID?);
            switch (value)
            {
                case FIELD_ID.BESCHREIBUNG:
                    result = ResourceHelper.GetImageSourceFromConstantResource(
                        ImageResources.STDAT_CONNSITU_BESCHREIBUNGSTEXT);
                    break;
                case FIELD_ID.SUCHRADIUS:
                    result =
                        ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                            .STDAT_CONNSITU_VERBINDUNGEN_FANGRADIUS);
                    break;
                case FIELD_ID.VORANSICHT:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                        .STDAT_CONNECTOR_DARSTELLUNG_VORSCHAU);
                    break;
                case FIELD_ID.CB_PARALLELE_VERBINDUNG:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                        .NO_IMAGE);
                    break;
                case FIELD_ID.PARALLELE_VERBINDUNG_CONDITION:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                        .NO_IMAGE);
                    break;
                case FIELD_ID.CB_PREFER_BIGGEST_OVERLAY:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources
                        .NO_IMAGE);
                    break;
            }

            return result;
        }
        #endregion



        /// <summary>
        /// Returns null when the path is empty or the file is missing, and logs the missing file.
        /// Any exception during loading is logged and also gives null.
        /// </summary>
        protected ImageSource GetVorschaubild()
        {
            ImageSource result = null;
            try
            {
                var imagePath = GetImagePath();
                if (!string.IsNullOrEmpty(imagePath))
                {
                    // A bare name is joined with the connector folder, e.g. "a.png" with
                    // "C:\conn\" gives "C:\conn\a.png". A path that already has a directory part
                    // is used as it is.
                    var imagePathToDraw = !string.IsNullOrEmpty(Path.GetDirectoryName(imagePath))
                        ? imagePath
                        : Path.Combine(_tbPhoto.InitialDir, imagePath);


                    if (File.Exists(imagePathToDraw))
                    {
                        // GetHbitmap creates a GDI bitmap that the caller owns. The finally block
                        // releases it with DeleteObject even when the conversion throws, while
                        // using disposes the managed Bitmap.
                        using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(imagePathToDraw))
                        {
                            IntPtr hBitmap = bmp.GetHbitmap();
                            try
                            {
                                // An empty rectangle converts the whole bitmap.
                                Int32Rect sourceRect = Int32Rect.Empty;
                                result = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, sourceRect,
                                    BitmapSizeOptions.FromEmptyOptions());
                            }
                            finally
                            {
                                DeleteObject(hBitmap);
                            }
                        }
                    }
                    else
                    {
                        imosLogging.Log(CoderE.SYSTEM, SeverityE.IMPORTANT, $"Connection: File \"{imagePathToDraw}\" not exists");
                    }

                }
            }
            catch (Exception e)
            {
                imosLogging.Log(CoderE.IMOS4CS, e, null);
            }
            return result;
        }






        /*
       Key	Path prefix
   <IMOS>	Value of environment-variable IMOS
   <SYS>	Path "\IMOS\SYS"
   <DAT>	Path "\IMOS\DAT"
   <CONFIG>	Value of environment-variable CONFIG
   <TEMP>	Value of environment-variable TEMP
   <>	there is no prefix, the path is absolute.
     */
        private string ImosPath
        {
            // The value is cached in a static field only after a successful lookup. A missing
            // interface or a negative result returns an empty string and caches nothing, so the
            // next access tries again.
            get
            {
                if (_imosPath == null)
                {
                    string path;
                    if (_imosInterface == null || _imosInterface.GetImosEnvSetting("IMOS", out path) < 0)
                        return string.Empty;
                    _imosPath = path;
                }
                return _imosPath;
            }
        }

        private string SysPath
        {
            // Same caching rule as ImosPath, for the SYS setting.
            get
            {
                if (_sysPath == null)
                {
                    string path;
                    if (_imosInterface == null || _imosInterface.GetImosEnvSetting("SYS", out path) < 0)
                        return string.Empty;
                    _sysPath = path;
                }
                return _sysPath;
            }
        }

        private string DatPath
        {
            // Same caching rule as ImosPath, for the DAT setting.
            get
            {
                if (_datPath == null)
                {
                    string path;
                    if (_imosInterface == null || _imosInterface.GetImosEnvSetting("DAT", out path) < 0)
                        return string.Empty;
                    _datPath = path;
                }
                return _datPath;
            }
        }

        private string ConfigPath
        {
            // Same caching rule as ImosPath, for the CONFIG setting.
            get
            {
                if (_configPath == null)
                {
                    string path;
                    if (_imosInterface == null || _imosInterface.GetImosEnvSetting("CONFIG", out path) < 0)
                        return string.Empty;
                    _configPath = path;
                }
                return _configPath;
            }
        }

        private string TempPath
        {
            // Same caching rule as ImosPath, for the TEMP setting.
            get
            {
                if (_tempPath == null)
                {
                    string path;
                    if (_imosInterface == null || _imosInterface.GetImosEnvSetting("TEMP", out path) < 0)
                        return string.Empty;
                    _tempPath = path;
                }
                return _tempPath;
            }
        }

        /// <summary>
        /// These static caches are shared by all instances, and nothing in this class resets them.
        /// </summary>
        private static string _imosPath;
        private static string _sysPath;
        private static string _datPath;
        private static string _configPath;
        private static string _tempPath;

        /// <summary>
        /// Releases the GDI handle created by Bitmap.GetHbitmap in GetVorschaubild.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Trims the path and expands a leading placeholder, matched case-insensitively, by cutting
        /// off exactly its length, e.g. 5 characters for "&lt;DAT&gt;". Leading separators are
        /// trimmed because Path.Combine would otherwise treat the rest as rooted and drop the base.
        /// For example, "&lt;DAT&gt;\img\a.png" with DatPath "D:\IMOS\DAT" becomes
        /// "D:\IMOS\DAT\img\a.png". Unknown prefixes pass through unchanged, null or empty becomes
        /// empty, and a failed lookup leaves just the remainder.
        /// </summary>
        private string GetImagePath()
        {
            var p = _tbPhoto.ImagePath;

            if (string.IsNullOrEmpty(p))
            {
                p = string.Empty;
            }
            else
            {
                p = p.Trim();

                if (p.StartsWith("<IMOS>", StringComparison.InvariantCultureIgnoreCase))
                    p = Path.Combine(ImosPath, p.Substring(6).TrimStart(Path.DirectorySeparatorChar));
                else if (p.StartsWith("<SYS>", StringComparison.InvariantCultureIgnoreCase))
                    p = Path.Combine(SysPath, p.Substring(5).TrimStart(Path.DirectorySeparatorChar));
                else if (p.StartsWith("<DAT>", StringComparison.InvariantCultureIgnoreCase))
                    p = Path.Combine(DatPath, p.Substring(5).TrimStart(Path.DirectorySeparatorChar));
                else if (p.StartsWith("<CONFIG>", StringComparison.InvariantCultureIgnoreCase))
                    p = Path.Combine(ConfigPath, p.Substring(8).TrimStart(Path.DirectorySeparatorChar));
                else if (p.StartsWith("<TEMP>", StringComparison.InvariantCultureIgnoreCase))
                    p = Path.Combine(TempPath, p.Substring(6).TrimStart(Path.DirectorySeparatorChar));
            }
            return p;
        }

        /// <summary>
        /// Acts only for a FavoriteComboBoxPropertyViewModel whose favourite type maps to an item
        /// type, and only when a message broker exists. It sends a navigate message with the combo
        /// box as callback and the selected item name, or an empty string, as folder.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel comboBox = sender as FavoriteComboBoxPropertyViewModel;
            SelectedObjItemType? type = comboBox != null ? HistoryTranslation.GetRight(comboBox.FavoriteType) : null;
            if (comboBox != null && type != null && _messageBroker != null)
            {
                string folderItem = string.Empty;
                if (comboBox.SelectedItem != null)
                {
                    folderItem = comboBox.SelectedItem.Name;
                }

                NavigateItemMessage message = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = comboBox,
                    CurrentType = (SelectedObjItemType) type,
                    FieldId = comboBox.FieldId,
                    FolderItem = folderItem,
                    NewOne = true
                };

                switch (comboBox.FavoriteType)
                {
                    // For the condition list, the message also carries a one-element list of ints
                    // as Data.
                    case FavoriteListType.VERB_SITUATION_PARALLEL_VERBINDUNG_CONDITIONS:
                        message.Data = new List<int> { 10300 };
                        break;
                }

                _messageBroker.TryReceive<INavigateItemMessage>(message);
            }
        }

        /// <summary>
        /// Only the connections group tracks changes. Without it the call does nothing.
        /// </summary>
        public override void SetChange(bool changed)
        {
            if (_connectionsPropertyViewModel != null)
                _connectionsPropertyViewModel.IsChanged = changed;
        }

        /// <summary>
        /// Publishes a PropertyItemFocusedMessage that names the photo field as the focused item.
        /// Nothing is sent when no broker is set.
        /// </summary>
        private void _tbPhoto_OnImageShiftChange(object sender, EventArgs e)
        {
            if (_messageBroker != null)
            {
                PropertyItemFocusedMessage message = new PropertyItemFocusedMessage()
                {
                    FocusedItem = _tbPhoto,
                };
                _messageBroker.TryReceive<IPropertyItemFocusedMessage>(message);
            }
        }
    }
}

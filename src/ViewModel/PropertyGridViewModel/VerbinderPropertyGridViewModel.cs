using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using WPFFramework.View.iFurn;
using WPFFramework.ViewModel;
using WPFFramework.ViewModel.iFurn;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class VerbinderPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region FIELD_ID
        /// <summary>
        /// Identifies each grid field; the controls pass it back as the generic T argument. Every
        /// override casts T to FIELD_ID? and throws NotSupportedException when T is another type.
        /// Values follow declaration order, starting at 0.
        /// </summary>
        private enum FIELD_ID : int
        {
            VORSCHAUBILD,
            VISUALISIERUNGSGRAD,
            ARTIKELNUMMER,
            BESTELLNUMMER,
            BEZEICHNUNG_1,
            BEZEICHNUNG_2,
            ANBIETER,
            FARBE,
            PREIS,
            KALKUKATIONSFAKTOR,
            GREWICHT,
            FERTIGUNGSINF,
            BESCHALG,
            HINZUFÜGEN,
            GRUPPENNUMMER,
            BAUTEILNUMMER,
            ZEICHNUNGSNAME,
            ERSTELLT_VON,
            GEAENDERT_VON,
            ERSTELLT_AM,
            GEAENDERT_AM,
            GUELTIG_VON,
            GUELTIG_BIS,
            IFURN_ID
        }
        #endregion
        #region Variables
        private IimosFavoriteList _favouriteList;
        private IimosDataList _dataList;      
        /// <summary>
        /// Decides whether the validity group is visible. It starts as true and is switched off
        /// only when ENABLE_CONNECTIONS_EXPERTMODE parses to 0.
        /// </summary>
        private bool _connectionsExpertmodeEnabled;
        /// <summary>
        /// Folder for preview images. InitImosEnvSettings makes it end with a backslash, and it
        /// becomes the preview control's InitialDir, which GetVorschaubild puts in front of a bare
        /// file name.
        /// </summary>
        private string _str_IvisPath;
        /// <summary>
        /// The record being edited. FillPropertyGrid sets it through LoadData; GetMainDataBaseItem
        /// creates an empty one if none has been loaded. Every group builder and save path reads
        /// it.
        /// </summary>
        protected ConnDesc _conndesc;
        /// <summary>
        /// LoadData fills this list and the keyframe list below for the loaded name; SaveAs renames
        /// every entry and inserts it again under the new name.
        /// </summary>
        protected List<IConnAnimation> _connAnimationList;
        protected List<IConnKeyframes> _connKeyframesList;
        /// <summary>
        /// Replaced by a new instance on each newAttributesItems call, so it always belongs to the
        /// most recent fitting-type lookup.
        /// </summary>
        private ConnExtraAttrCollection _collection = null;

        /// <summary>
        /// Attribute and work-group sections. Both are built only outside import mode.
        /// GetDataChanged consults them only when both are set.
        /// </summary>
        private VerbinderMerkmalePropertyGridViewModel _groupMerkmale;
        private VerbinderBearbeitungsgruppenPropertyViewModel _groupBearbeitungsgruppen;

        /// <summary>
        /// Manufacturing-info combo; the field keeps a reference to it after the default group is
        /// built.
        /// </summary>
        private FavoriteEditableComboBoxPropertyViewModel _groupFertigungsinformation;
        private Dictionary<int, ObservableCollection<DataListElement>> _funcElemDictionary;
        /// <summary>
        /// Preview-image control. GetVorschaubild reads its ImagePath and InitialDir, and
        /// SetStringValue updates its ImagePath when a new file is chosen.
        /// </summary>
        private TextBoxWithOpenFiledialogPropertyViewModel _vorschaubild;
        /// <summary>
        /// Kept so that SaveData can refresh the validity fields after a successful update.
        /// </summary>
        private GroupPropertyViewModel _groupGueltigkeitsinfo;
        /// <summary>
        /// Price and calculation-factor controls are kept so that OnUpdateUserGroupAttributes can
        /// reapply IsGuiEmPriceVisible when user-group rights change.
        /// </summary>
        private BasePropertyViewModel _prop_Price;
        private BasePropertyViewModel _prop_CFactor;
        #endregion

        /// <summary>
        /// When true, CreateProperies skips the attribute and work-group sections, and SaveData and
        /// SaveAs skip their persistence. Set it before FillPropertyGrid.
        /// </summary>
        public bool IsImport { get; set; }

        /// <summary>
        /// Frees a GDI object handle. GetVorschaubild uses it to release the HBITMAP that
        /// Bitmap.GetHbitmap allocates, because that handle is not freed when the Bitmap is
        /// disposed.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        #region Constructor
        /// <summary>
        /// Resolves the data-list and favourites services, then reads the environment settings. The
        /// settings must be read here, before any grid is built, because the preview path and the
        /// expert-mode flag are copied into controls when the groups are created.
        /// </summary>
        public VerbinderPropertyGridViewModel() : base()
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
            _funcElemDictionary = new Dictionary<int, ObservableCollection<DataListElement>>();
            InitImosEnvSettings();
        }
        #endregion
        #region GetFieldDefinitionDictionary
        /// <summary>
        /// Maps record column names to translated display labels. Each Translate call takes a
        /// message number and a fallback text. Most keys match the column names that
        /// GetStringLength looks up (CPINFO is spelled Cpinfo there).
        /// </summary>
        public Dictionary<string, string> GetFieldDefinitionDictionary()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { "VISUGRAD", this.Translate(7631, "Darstellen ab Visualisierungsgrand") },
                { "CPINFO", this.Translate(7190, "Fertigungsinformationen") },
                { "PHOTO", this.Translate(19728, "Vorschaubild") },
                { "ARTICLE_ID", this.Translate(10279, "Artikelnummer") },
                { "ORDER_ID", this.Translate(10280, "Bestellnummer") },
                { "TEXT_SHORT", this.Translate(9359, "Bezeichnung 1") },
                { "CONNTYPE", this.Translate(9360, "Bezeichnung 2") },
                { "SUPPLIER", this.Translate(10281, "Anbieter") },
                { "COLOR", this.Translate(7112, "Farbe") },
                { "PRICE", this.Translate(1386, "Preis") },
                { "SCFACTOR", this.Translate(9365, "Kalkulationsfaktor") },
                { "SWEIGHT", this.Translate(12307, "Gewicht in g") },
                { "EDITOR", this.Translate(10273, "Erstellt von") },
                { "LCEDITOR", this.Translate(10274, "Geändert von") },
                { "DATE_CREATE", this.Translate(10275, "Erstellt am") },
                { "LAST_CHANGE", this.Translate(10276, "Geändert am") },
                { "RELEASE_DATE", this.Translate(10277, "Gültig von") },
                { "VALID_UNTIL_DATE", this.Translate(10278, "Gültig bis") }
            };

            return dictionary;
        }
        #endregion
        #region Methode
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }
        #endregion
        #region FillPropertyGrid
        /// <summary>
        /// füllt PropertyGrid
        /// </summary>
        /// <param name="name">zeigt auf ein Verbinder Element, das gelesen werden soll </param>
        public override void FillPropertyGrid(string name)
        {
            // LoadData also replaces the animation and keyframe lists. Name is copied from the
            // record before the groups are built because the attribute and work-group view models
            // are constructed with this.Name. If the record is null, Name keeps its previous
            // value.
            _conndesc = LoadData(name);
            if (_conndesc != null)
                Name = _conndesc.Name;

            // Must run before GetVorschaubild, because building the commercial group creates
            // _vorschaubild, which GetVorschaubild reads.
            CreateProperies();

            // Image1 shows the preview file. Image2 is cleared here and is later set by
            // OnFocusedItem to the image of the focused field.
            Image1 = GetVorschaubild();
            Image2 = null;
        }
        #endregion
        #region CreateProperies
        /// <summary>
        /// erzeugt Gruppe im PropertyGrid - Controll mit Defaultwerten
        /// </summary>
        public void CreateProperies()
        {
            // Builds a new list of groups in a fixed order: default, commercial, validity, then
            // attributes and work groups when not importing, then the group added by
            // AddDbUsedByGroup. The finished list replaces Properties in one assignment.
            ObservableCollection<BasePropertyViewModel> propertyList = new ObservableCollection<BasePropertyViewModel>();

            {
                GroupPropertyViewModel group_Default = FillGroupProperty_Default();
                group_Default.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPDISPLAY_16);
                propertyList.Add(group_Default);
            }
            {
                GroupPropertyViewModel group_CommercialInformation = FillGroupProperty_CommercialInformation();
                group_CommercialInformation.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPPARTLISTINFO_16);
                propertyList.Add(group_CommercialInformation);
            }
            {
                // Kept in a field, unlike the first two groups, because SaveData refreshes it
                // later.
                _groupGueltigkeitsinfo = FillGroupProperty_Gueltigkeitsinfo();
                _groupGueltigkeitsinfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_MANUFACTORINGINFORMATION_16);
                propertyList.Add(_groupGueltigkeitsinfo);
            }
            // In import mode the attribute and work-group sections are never built, so
            // _groupMerkmale and _groupBearbeitungsgruppen are not set for this element; SaveData
            // and SaveAs leave them out then.
            if (!IsImport)
            {
                FillGroupPropertyGroupMerkmale();
                if (_groupMerkmale != null)
                    _groupMerkmale.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
                propertyList.Add(_groupMerkmale);

                // The work-group combo is first filled from the loaded fitting type with false.
                // SetComboBoxValue passes true when the user picks another fitting type.
                _groupBearbeitungsgruppen = FillGroupPropertyGroupBearbeitungsgruppen();
                _groupBearbeitungsgruppen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_WORKGROUPS_16);
                propertyList.Add(_groupBearbeitungsgruppen);

                if (_conndesc != null)
                    _groupBearbeitungsgruppen.ChangeBauteilNummerCombo(_conndesc.FuncElem, false);
            }

            // AddDbUsedByGroup receives the record as it stands, which may be null.
            AddDbUsedByGroup(propertyList, _conndesc);

            // The old properties are destroyed before the new collection is assigned. Change
            // notifications are then raised for Properties and PropertyGridVisible so that bound
            // views reload.
            DestroyProperties();
            this.Properties = propertyList;
            this.OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }
        #endregion
        #region FillGroupProperty_Default
        /// <summary>
        /// Gruppe im PropertyGrid - Controll
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Default()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_DARSTELLUNG);

            if (_conndesc != null)
            {
                ObservableCollection<DataListElement> visugradcollection = new ObservableCollection<DataListElement>();
                // The cast requires GetNameList to return an ObservableCollection<DataListElement>
                // at runtime; any other type throws InvalidCastException.
                visugradcollection = (ObservableCollection<DataListElement>)new VisugradCollection(_sqlConnect).GetNameList();

                if (visugradcollection != null)
                {
                    // Adds a blank first entry with Index 0. Picking it stores Visugrad = 0
                    // through SetComboBoxValue, which reads Index.
                    visugradcollection.Insert(0, new DataListElement() { Index = 0, Name = string.Empty, Key = string.Empty});
                }

                group.Properties.Add(CreateComboBox(7631, "Darstellen ab Visualisierungsgrand",
                 FIELD_ID.VISUALISIERUNGSGRAD, _conndesc, visugradcollection));
                // Without a loaded record the group holds only its label and image, and
                // _groupFertigungsinformation is left unchanged.
                _groupFertigungsinformation = CreateFavoriteEditableComboBox(7190, "Fertigungsinformation",
                 FIELD_ID.FERTIGUNGSINF, _conndesc, EnumShare.FavoriteListType.MANUFACTION_INFO);
                group.Properties.Add(_groupFertigungsinformation);
                // An EmptyPropertyViewModel closes each group built here, after its last real
                // field.
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }
        #endregion
        #region FillGroupProperty_CommercialInformation
        /// <summary>
        /// Gruppe im PropertyGrid - Controll
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_CommercialInformation()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19714, "Kaufmännische Informationen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO);

            if (_conndesc != null)
            {
                // InitialDir is the configured connector folder, and ImagePath is the file name
                // stored on the record. GetVorschaubild combines the two when the name has no
                // directory part.
                _vorschaubild = CreateTextBoxWithOpenFiledialog(19728, "Vorschaubild", FIELD_ID.VORSCHAUBILD, _conndesc);
                _vorschaubild.InitialDir = _str_IvisPath;
                _vorschaubild.ImagePath = _conndesc.Photo;
                _vorschaubild.InitialDir = _str_IvisPath;
                // When the control signals an image shift, _vorschaubild_OnImageShiftChange
                // publishes a focus message for it.
                _vorschaubild.OnImageShiftChange += _vorschaubild_OnImageShiftChange;
                group.Properties.Add(_vorschaubild);
                group.Properties.Add(CreateVarTextBox(10279, "Artikelnummer", FIELD_ID.ARTIKELNUMMER, _conndesc));
                group.Properties.Add(CreateVarTextBox(10280, "Bestellnummer", FIELD_ID.BESTELLNUMMER, _conndesc));
                group.Properties.Add(CreateTextBox(9359, "Bezeichnung 1", FIELD_ID.BEZEICHNUNG_1, _conndesc));
                group.Properties.Add(CreateTextBox(9360, "Bezeichnung 2", FIELD_ID.BEZEICHNUNG_2, _conndesc));
                group.Properties.Add(CreateTextBox(10281, "Anbieter", FIELD_ID.ANBIETER, _conndesc));
                group.Properties.Add(CreateTextBox(7112, "Farbe", FIELD_ID.FARBE, _conndesc));
                // Price and factor start with the visibility given by IsGuiEmPriceVisible. The
                // references are kept so the visibility can be updated later.
                _prop_Price = CreateNumVarTextBox(1386, "Preis", FIELD_ID.PREIS, _conndesc, NumBasePropertyViewModel.CONV_TYPE.NONE);
                _prop_Price.IsVisible = IsGuiEmPriceVisible;
                group.Properties.Add(_prop_Price);
                _prop_CFactor = CreateNumVarTextBox(9365, "Kalkulationsfaktor", FIELD_ID.KALKUKATIONSFAKTOR, _conndesc, NumBasePropertyViewModel.CONV_TYPE.NONE);
                _prop_CFactor.IsVisible = IsGuiEmPriceVisible;
                group.Properties.Add(_prop_CFactor);
                group.Properties.Add(CreateNumVarTextBox(12307, "Gewicht in g", FIELD_ID.GREWICHT, _conndesc, NumBasePropertyViewModel.CONV_TYPE.NONE));
                {
                    // The iFurn id text cannot be edited directly; the button opens the iFurn
                    // dialog instead.
                    TextBoxWithButtonPropertyViewModel iFurnIdControl = CreateTextBoxWithButton("iFurn Id", FIELD_ID.IFURN_ID, _conndesc);
                    iFurnIdControl.TextBoxEnabled = false;
                    iFurnIdControl.OnButtonClick += IFurnIdControl_OnButtonClick;
                    group.Properties.Add(iFurnIdControl);
                }
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }
        private void IFurnIdControl_OnButtonClick(object sender, EventArgs e)
        {
            if (_conndesc != null)
            {
                // Opens the dialog modally with the current IFurn_Id. Nothing from the dialog is
                // read back here.
                iFurnConnectorView view = new iFurnConnectorView();
                iFurnConnectorViewModel viewModel = new iFurnConnectorViewModel(_conndesc.IFurn_Id);
                view.DataContext = viewModel;
                view.ShowDialog();
            }
        }
        #endregion
        #region FillGroupProperty_Gueltigkeitsinfo
        /// <summary>
        /// Gruppe im PropertyGrid - Controll
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Gueltigkeitsinfo()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(10550, "Gültigkeitsinformationen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_GUELTIGKEITSINFO);
            // Visibility follows the expert-mode setting read at construction; the group is still
            // built and saved when hidden.
            group.IsVisible = _connectionsExpertmodeEnabled;
            if (_conndesc != null)
            {
                BasePropertyViewModel[] toAdd = new BasePropertyViewModel[]
                 {
                     CreateTextBox(10273, "Erstellt von", FIELD_ID.ERSTELLT_VON, _conndesc),
                     CreateTextBox(10274, "Geändert von", FIELD_ID.GEAENDERT_VON, _conndesc),
                     CreateDateTimePicker(10275, "Erstellt am", FIELD_ID.ERSTELLT_AM, _conndesc,
                        DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time),
                     CreateDateTimePicker(10276, "Geändert am", FIELD_ID.GEAENDERT_AM, _conndesc,
                        DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time)
                 };
                // Creator, last editor and both timestamps are shown but disabled. Only the
                // valid-from and valid-until pickers added below stay editable.
                foreach (BasePropertyViewModel item in toAdd)
                {
                    item.Enabled = false;
                    group.Properties.Add(item);
                }
                group.Properties.Add(CreateDateTimePicker(10277, "Gültig von", FIELD_ID.GUELTIG_VON, _conndesc,
                    DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time));
                group.Properties.Add(CreateDateTimePicker(10278, "Gültig bis", FIELD_ID.GUELTIG_BIS, _conndesc,
                    DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time));
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }
        #endregion
        #region FillGroupPropertyGroupMerkmale
        private VerbinderMerkmalePropertyGridViewModel FillGroupPropertyGroupMerkmale()
        {
            if (_conndesc != null)
            {
                // Created with this.Name, so Name must already hold the record name.
                _groupMerkmale = new VerbinderMerkmalePropertyGridViewModel(_sqlConnect, this.Name);

                _groupMerkmale.Label = Translate(10262, "Merkmale");
                _groupMerkmale.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_ATTRIBUTE);

                // The fitting-type combo lists the FUNCELEMS data list and is bound to
                // FIELD_ID.BESCHALG. Its selection reaches SetComboBoxValue.
                ObservableCollection<DataListElement> funcElemCol = _dataList.GetList(IMOSDATALIST_TYPE.FUNCELEMS);
                _groupMerkmale.AttributeType = CreateComboBox(2519, "Beschlagtyp", FIELD_ID.BESCHALG, _conndesc, funcElemCol);
                // Fills the attribute choices for the record's current fitting type; this has to
                // follow the assignment of _groupMerkmale, which newAttributesItems writes to.
                newAttributesItems(_conndesc.FuncElem);
            }

            // Returns the field. When no record is loaded, that is whatever a previous build left
            // there, or null.
            return _groupMerkmale;
        }
        #endregion
        #region FillGroupPropertyGroupBearbeitungsgruppen
        private VerbinderBearbeitungsgruppenPropertyViewModel FillGroupPropertyGroupBearbeitungsgruppen()
        {
            // Creates a new work-group view model for the current name on every build.
            _groupBearbeitungsgruppen = new VerbinderBearbeitungsgruppenPropertyViewModel(this.Name);

            return _groupBearbeitungsgruppen;
        }
        #endregion
        #region GetStatus
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags res = ContentBaseItemViewModel.StatusFlags.NONE;
            // A record flagged Sys is reported as write-protected; every other case, including no
            // record, gives NONE.
            if (_conndesc != null && _conndesc.Sys == true)
            {
                res |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return res;
        }
        #endregion
        protected override void OnUpdateUserGroupAttributes(IUpdateUserGroupAttributesMessage message)
        {
            base.OnUpdateUserGroupAttributes(message);
            // These controls exist only after the commercial group has been built with a record,
            // hence the null checks.
            if (_prop_Price != null)
                _prop_Price.IsVisible = IsGuiEmPriceVisible;
            if (_prop_CFactor != null)
                _prop_CFactor.IsVisible = IsGuiEmPriceVisible;
        }
        #region SaveData
        /// <summary>
        /// Updaten der Daten
        /// </summary>
        public void SaveData()
        {
            // Sub-sections are saved only when Update on the main record returns a positive value.
            // If the main update returns zero or less, nothing else is written.
            if (_conndesc != null && _conndesc.Update() > 0)
            {
                if (!IsImport)
                {
                    // Attributes are saved before work groups. Both are skipped in import mode.
                    _groupMerkmale.Update();
                    _groupBearbeitungsgruppen.Update();
                }
                // Reloads the validity fields from the record once it has been stored.
                _groupGueltigkeitsinfo.RefreshGroupProperties();
            }
        }
        #endregion
        #region SaveAs
        public void SaveAs(string newname)
        {
            if (_conndesc != null)
            {
                // The loaded record is renamed in memory and then inserted as a new row. It keeps
                // the new name even when Insert returns zero or less.
                _conndesc.Name = newname;
                // Dependent rows are copied only after the main insert returns a positive value.
                // The animation and keyframe lists are those read by the last LoadData call.
                if (_conndesc.Insert() > 0)
                {
                    if (!IsImport)
                    {
                        _groupMerkmale.SaveAs(newname);
                        _groupBearbeitungsgruppen.SaveAs(newname);
                    }
                    if (_connAnimationList != null)
                    {
                        // Each lambda resolves to the static SaveAs overload that matches the
                        // element type. Their return values are not checked.
                        _connAnimationList.ForEach(item => SaveAs(item, newname));
                    }
                    if (_connKeyframesList != null)
                    {
                        _connKeyframesList.ForEach(item => SaveAs(item, newname));
                    }
                }
            }
        }
       
        private static int SaveAs(IConnAnimation connAnimation, string newname)
        {
            int result = -1;
            // CheckBool logs an ERROR entry and returns false when the item is null, and the
            // method then returns -1. Otherwise it returns the value of Insert for the renamed
            // row.
            if (imosLogging.CheckBool(connAnimation != null, CoderE.ARGUMENTNULL, SeverityE.ERROR, "VerbinderPropertyGridViewModel.SaveAs(IConnAnimation, string): Parameter connAnimation == <null>"))
            {
                connAnimation.Name = newname;
                result = connAnimation.Insert(); 
            }
            return result;
        }
        private static int SaveAs(IConnKeyframes connKeyframes, string newname)
        {
            int result = -1;
            if (imosLogging.CheckBool(connKeyframes != null, CoderE.ARGUMENTNULL, SeverityE.ERROR, "VerbinderPropertyGridViewModel.SaveAs(IConnKeyframes, string): Parameter connKeyframes == <null>"))
            {
                connKeyframes.Name = newname;
                result = connKeyframes.Insert();
            }
            return result;
        }
        #endregion
        #region DeleteData
        public bool DeleteData(string itemName)
        {
            bool bret = false;
            bool temporary = false;

            // Deletes the permanent record (temporary is false). Extra attributes, groups,
            // animations and keyframes are removed only if this delete reports a positive count.
            if (ConnDesc.Delete(_sqlConnect, itemName, temporary) > 0)
            {
                ConnExtraCollection.Delete(_sqlConnect, itemName);
                ConnGroupsCollection.Delete(_sqlConnect, itemName);
                ConnAnimationCollection.Delete(_sqlConnect, itemName);
                ConnKeyframesCollection.Delete(_sqlConnect, itemName);
                // Also drops the name from the connection favourites and then returns true. A
                // delete count of zero or less leaves everything in place and returns false.
                _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.CONNECTION_FAVOURITE, itemName);
                bret = true;
            }

            return bret;
        }
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            // Static variant for callers without a view model. It skips null or empty names,
            // passes temporary through, deletes the dependent rows whatever the main delete
            // returns, and leaves favourites untouched.
            if (string.IsNullOrEmpty(name) == false)
            {
                ConnDesc.Delete(sqlConnect, name, temporary);
                ConnExtraCollection.Delete(sqlConnect, name);
                ConnGroupsCollection.Delete(sqlConnect, name);
                ConnAnimationCollection.Delete(sqlConnect, name);
                ConnKeyframesCollection.Delete(sqlConnect, name);
            }
        }
        #endregion

        #region GetDataBaseItem
        /// <summary>
        /// Für autosave
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // With no record loaded, an empty record is created and stored in _conndesc, so later
            // calls return the same object.
            if (_conndesc == null)
            {
                _conndesc = new ConnDesc(_sqlConnect);
                _conndesc.ReadEmptyFields();
            }
            return _conndesc;
        }
        #endregion
        #region LoadData
        /// <summary>
        /// lädt Daten in die ViewModel
        /// </summary>
        public virtual ConnDesc LoadData(string Name)
        {
            ConnDesc connDesc = new ConnDesc(_sqlConnect);
            // The result of Read is not checked here; the record is returned as Read leaves it.
            connDesc.Read(Name);

            ConnAnimationCollection connAnimationCollection = new ConnAnimationCollection(_sqlConnect);
            // ToList takes a snapshot. SaveAs later works on these lists, not on fresh database
            // rows.
            _connAnimationList = connAnimationCollection.GetimosDataCollection(Name).ToList();

            ConnKeyframesCollection connKeyframesCollection = new ConnKeyframesCollection(_sqlConnect);
            _connKeyframesList = connKeyframesCollection.GetimosDataCollection(Name).ToList();

            return connDesc;
        }

        #endregion
        #region SetStringValue
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // The same check opens every override: T must be FIELD_ID and fields must be an
            // IConnDesc, otherwise NotSupportedException is thrown.
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            switch (fieldID)
            {
                case FIELD_ID.FERTIGUNGSINF:
                    {
                        connDesc.CpInfo = newValue;
                        break;
                    }
                case FIELD_ID.VORSCHAUBILD:
                    {
                        // Only the file name is stored; for example "D:\img\a.bmp" becomes
                        // "a.bmp". GetVorschaubild then resolves it against InitialDir. The
                        // preview is reloaded and Image1 is announced. A null value is ignored.
                        if (newValue != null)
                        {
                            _vorschaubild.ImagePath = connDesc.Photo = Path.GetFileName(newValue);
                            Image1 = GetVorschaubild();
                            this.OnPropertyChanged(() => Image1);
                        }
                        break;
                    }
                case FIELD_ID.ARTIKELNUMMER:
                    {
                        connDesc.Article_Id = newValue;
                        break;
                    }
                case FIELD_ID.BESTELLNUMMER:
                    {
                        connDesc.Order_Id = newValue;
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_1:
                    {
                        connDesc.Text_Short = newValue;
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_2:
                    {
                        connDesc.Conntype = newValue;
                        break;
                    }
                case FIELD_ID.ANBIETER:
                    {
                        connDesc.Supplier = newValue;
                        break;
                    }
                case FIELD_ID.FARBE:
                    {
                        connDesc.Color = newValue;
                        break;
                    }
                case FIELD_ID.PREIS:
                    {
                        // DataFieldConverter decides which callback runs: one sets the numeric
                        // Price, the other the string SPrice.
                        DataFieldConverter.ConvertFloatFromString(newValue, f =>
                            {
                                connDesc.Price = f;
                            }, s =>
                            {
                                connDesc.SPrice = s;
                            });
                        break;
                    }
                case FIELD_ID.KALKUKATIONSFAKTOR:
                    {
                        connDesc.SCFactor = newValue;
                        break;
                    }
                case FIELD_ID.GREWICHT:
                    {
                        // Ids without a case here, such as dates and combo fields, are ignored
                        // silently because they reach other setters.
                        connDesc.SWeight = newValue;
                        break;
                    }
                case FIELD_ID.ERSTELLT_VON:
                    {
                        connDesc.Editor = newValue;
                        break;
                    }
                case FIELD_ID.GEAENDERT_VON:
                    {
                        connDesc.LcEditor = newValue;
                        break;
                    }
                case FIELD_ID.IFURN_ID:
                    {
                        connDesc.IFurn_Id = newValue;
                        break;
                    }
            }
        }
        #endregion
        #region SetComboBoxValue
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            switch (fieldID)
            {
                case FIELD_ID.VISUALISIERUNGSGRAD:
                    {
                        // The visualisation level is stored as the list Index; the blank first
                        // entry gives 0. Manufacturing info below stores the Key instead. newValue
                        // must not be null.
                        connDesc.Visugrad = newValue.Index;
                        break;
                    }
                case FIELD_ID.FERTIGUNGSINF:
                    {
                        connDesc.CpInfo = newValue.Key;
                        break;
                    }
                case FIELD_ID.BESCHALG:
                    {
                        // Runs only when the fitting type actually changes, which avoids reloading
                        // attributes and work groups when the same entry is picked again.
                        if (connDesc.FuncElem != newValue.Index)
                        {
                            connDesc.FuncElem = newValue.Index;
                            newAttributesItems(newValue.Index);
                            // Attributes are refreshed first. Then the component-number combo is
                            // rebuilt for the new fitting type, with true.
                            _groupBearbeitungsgruppen.ChangeBauteilNummerCombo(connDesc.FuncElem, true);
                        }
                        break;
                    }
                case FIELD_ID.HINZUFÜGEN:
                    {
                        break;
                    }
            }
        }
        #endregion
        #region newAttributesItems
        private void newAttributesItems(int funcElem)
        {
            // Rebuilds the attribute choices for a fitting type. It needs _conndesc for the name
            // and _groupMerkmale as the target.
            ObservableCollection<DataListElement> m_Combo2 = new ObservableCollection<DataListElement>();
            _collection = new ConnExtraAttrCollection(_sqlConnect);
            // Reads the extra attributes for this fitting type and record name into a new list.
            ObservableCollection<IConnExtraAttr> tmpList = new ObservableCollection<IConnExtraAttr>(_collection.GetimosDataCollection(funcElem, _conndesc.Name));

            foreach (IConnExtraAttr item in tmpList)
            {
                DataListElement newItem = new DataListElement();

                // Key holds the raw attribute name and Index its data type. Name is translated
                // from Msgnum and falls back to the attribute text.
                newItem.Key = item.Attribute;
                newItem.Name = Translate(item.Msgnum, item.Attribute);
                newItem.Index = item.Datatype;

                m_Combo2.Add(newItem);
            }

            // Entries are sorted by translated name with the default string comparer. NewComboData
            // then lets the attribute group take up the new list.
            _groupMerkmale.Combo2 = new ObservableCollection<DataListElement>(m_Combo2.OrderBy(p => p.Name));
            _groupMerkmale.NewComboData();
        }
        #endregion
        #region SetDateTimeValue
        protected override void SetDateTimeValue<T>(IimosData fields, T type, DateTime? newValue)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            switch (fieldID)
            {
                case FIELD_ID.ERSTELLT_AM:
                    {
                        // A null value is stored as is, which clears the date.
                        connDesc.Date_Create = newValue;
                        break;
                    }
                case FIELD_ID.GEAENDERT_AM:
                    {
                        connDesc.Last_Change = newValue;
                        break;
                    }
                case FIELD_ID.GUELTIG_VON:
                    {
                        connDesc.Release_Date = newValue;
                        break;
                    }
                case FIELD_ID.GUELTIG_BIS:
                    {
                        connDesc.Valid_Until_Date = newValue;
                        break;
                    }
            }
        }
        #endregion
        #region GetStringValue
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            // Ids without a case return the empty string, not null.
            string result = string.Empty;
            float f;
            switch (fieldID)
            {
                case FIELD_ID.FERTIGUNGSINF:
                    {
                        result = connDesc.CpInfo;
                        break;
                    }
                case FIELD_ID.VORSCHAUBILD:
                    {
                        result = connDesc.Photo;
                        break;
                    }
                case FIELD_ID.ARTIKELNUMMER:
                    {
                        result = connDesc.Article_Id;
                        break;
                    }
                case FIELD_ID.BESTELLNUMMER:
                    {
                        result = connDesc.Order_Id;
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_1:
                    {
                        result = connDesc.Text_Short;
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_2:
                    {
                        result = connDesc.Conntype;
                        break;
                    }
                case FIELD_ID.ANBIETER:
                    {
                        result = connDesc.Supplier;
                        break;
                    }
                case FIELD_ID.FARBE:
                    {
                        result = connDesc.Color;
                        break;
                    }
                case FIELD_ID.PREIS:
                    {
                        // Price text comes from DataFieldConverter, which combines the numeric
                        // Price, the 4u argument and the string SPrice.
                        result = DataFieldConverter.ConvertToString(connDesc.Price, 4u, connDesc.SPrice);
                        break;
                    }
                case FIELD_ID.KALKUKATIONSFAKTOR:
                    {
                        // A factor that parses in invariant culture is shown with two decimals;
                        // for example "1.5" becomes "1.50" and "3" becomes "3.00". Text that does
                        // not parse is returned unchanged.
                        if (ViewModelBase.TryParseInvariantCulture(connDesc.SCFactor, out f, true))
                        {
                            // immer zwei Dezimalstellen
                            result = f.ToString("F2", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            result = connDesc.SCFactor;
                        }
                        break;
                    }
                case FIELD_ID.GREWICHT:
                    {
                        // Weight follows the same rule as the factor: parsed values get two
                        // decimals, and other text passes through as stored.
                        if (ViewModelBase.TryParseInvariantCulture(connDesc.SWeight, out f, true))
                        {
                            // immer zwei Dezimalstellen
                            result = f.ToString("F2", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            result = connDesc.SWeight;
                        }
                        break;
                    }
                case FIELD_ID.ERSTELLT_VON:
                    {
                        result = connDesc.Editor;
                        break;
                    }
                case FIELD_ID.GEAENDERT_VON:
                    {
                        result = connDesc.LcEditor;
                        break;
                    }
                case FIELD_ID.IFURN_ID:
                    {
                        result = connDesc.IFurn_Id;
                        break;
                    }
                 // sollte nicht aufgerufen werden
                case FIELD_ID.VISUALISIERUNGSGRAD:
                case FIELD_ID.BESCHALG:
                case FIELD_ID.HINZUFÜGEN:
                case FIELD_ID.GRUPPENNUMMER:
                case FIELD_ID.BAUTEILNUMMER:
                case FIELD_ID.ZEICHNUNGSNAME:
                case FIELD_ID.ERSTELLT_AM:
                case FIELD_ID.GEAENDERT_AM:
                case FIELD_ID.GUELTIG_VON:
                case FIELD_ID.GUELTIG_BIS:
                // These ids are read through GetComboBoxValue or GetDateTimeValue, so they fall
                // through to the empty string here.
                default:
                    {
                        // nicht implemetiert, kann nicht aufgerufen werden
                        break;
                    }
            }
            return result;
        }
        #endregion
        #region GetImage
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            ImageSource result = null;
            switch (fieldID)
            {
                case FIELD_ID.VORSCHAUBILD:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_DARSTELLUNG_VORSCHAU);
                        break;
                    }
                case FIELD_ID.VISUALISIERUNGSGRAD:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_DARSTELLUNG_VISUGRAD);
                        break;
                    }
                case FIELD_ID.ARTIKELNUMMER:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_ARTIKELNR);
                        break;
                    }
                // Order number and iFurn id share the same icon. Ids without a case return null.
                case FIELD_ID.BESTELLNUMMER:
                case FIELD_ID.IFURN_ID:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_BESTELLNR);
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_1:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_BEZ1);
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_2:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_BEZ2);
                        break;
                    }
                case FIELD_ID.ANBIETER:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_ANBIETER);
                        break;
                    }
                case FIELD_ID.FARBE:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_STUECKLISTENINFO_FARBE);
                        break;
                    }
                case FIELD_ID.PREIS:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_KALKULATION);
                        break;
                    }
                case FIELD_ID.KALKUKATIONSFAKTOR:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_KALKULATION_CFAKTOR);
                        break;
                    }
                case FIELD_ID.GREWICHT:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_KALKULATION_GEWICHT);
                        break;
                    }
                case FIELD_ID.FERTIGUNGSINF:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
                case FIELD_ID.BESCHALG:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_ATTRIBUTE_FUNCELEM);
                        break;
                    }
                case FIELD_ID.HINZUFÜGEN:
                    {
                        result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNECTOR_ATTRIBUTE_HINZUFUEGEN);
                        break;
                    }
            }
            return result;
        }
        #endregion
        #region OnFocusedItem
        protected override void OnFocusedItem(object selected)
        {
            PropertyItemFocusedMessage msg = selected as PropertyItemFocusedMessage;
            // Other selection types are ignored. For a focus message, the focused item becomes the
            // element shown in Image2 and FieldText.
            if (msg != null)
            {
                _focusedElement = msg.FocusedItem;
                Image2 = msg.FocusedItem.Image;
                FieldText = msg.FocusedItem.FieldText;
            }
        }
        #endregion
        #region GetFieldText
        /// <summary>
        /// Spalte "Feld" bestimmen
        /// </summary>
        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            string result = null;
            switch (fieldID)
            {
                case FIELD_ID.VORSCHAUBILD:
                    {
                        result = Translate(16001, "Vorschaubild");
                        break;
                    }
                case FIELD_ID.VISUALISIERUNGSGRAD:
                    {
                        result = Translate(16002, "Visualisierungsgrad");
                        break;
                    }
                case FIELD_ID.ARTIKELNUMMER:
                    {
                        result = Translate(16004, "Artikelnummer");
                        break;
                    }
                case FIELD_ID.BESTELLNUMMER:
                    {
                        result = Translate(16005, "Bestellnummer");
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_1:
                    {
                        result = Translate(16006, "Bezeichnung 1");
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_2:
                    {
                        result = Translate(16007, "Bezeichnung 2");
                        break;
                    }
                case FIELD_ID.ANBIETER:
                    {
                        result = Translate(16008, "Anbieter");
                        break;
                    }
                case FIELD_ID.FARBE:
                    {
                        result = Translate(16009, "Farbe");
                        break;
                    }
                case FIELD_ID.PREIS:
                    {
                        result = Translate(16011, "Preis");
                        break;
                    }
                case FIELD_ID.KALKUKATIONSFAKTOR:
                    {
                        result = Translate(16012, "Kalkulationsfaktor");
                        break;
                    }
                case FIELD_ID.GREWICHT:
                    {
                        result = Translate(16013, "Gewicht");
                        break;
                    }
                case FIELD_ID.ERSTELLT_VON:
                    {
                        result = Translate(16017, "Erstellt von");
                        break;
                    }
                case FIELD_ID.GEAENDERT_VON:
                    {
                        result = Translate(16018, "Geändert von");
                        break;
                    }
                case FIELD_ID.ERSTELLT_AM:
                    {
                        result = Translate(16019, "Erstellt am");
                        break;
                    }
                case FIELD_ID.GEAENDERT_AM:
                    {
                        result = Translate(16020, "Geändert am");
                        break;
                    }
                case FIELD_ID.GUELTIG_VON:
                    {
                        result = Translate(16021, "Gültig von");
                        break;
                    }
                case FIELD_ID.GUELTIG_BIS:
                    {
                        result = Translate(16022, "Gültig bis");
                        break;
                    }
                case FIELD_ID.HINZUFÜGEN:
                    {
                        result = Translate(16025, "Hinzufügen");
                        break;
                    }
                case FIELD_ID.GRUPPENNUMMER:
                    {
                        result = Translate(16030, "Gruppennummer");
                        break;
                    }
                case FIELD_ID.BESCHALG:
                    {
                        result = Translate(16024, "Beschlag");
                        break;
                    }
                case FIELD_ID.IFURN_ID:
                    {
                        // The iFurn id label is a fixed string and is not translated.
                        result = "iFurn Id";
                        break;
                    }
                // Ids without a case, such as BAUTEILNUMMER and ZEICHNUNGSNAME, get a null field
                // text.
                default:
                    {
                        result = null;
                        break;
                    }
            }
            return result;
        }

        protected ImageSource GetVorschaubild()
        {
            ImageSource res = null;

            // An empty ImagePath returns null without logging.
            if (!string.IsNullOrEmpty(_vorschaubild.ImagePath))
            {
                string absolutePath;
                // A path with a directory part is used as is. A bare name is joined to InitialDir,
                // so "a.bmp" with "D:\conn\" becomes "D:\conn\a.bmp".
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(_vorschaubild.ImagePath)))
                {
                    absolutePath = _vorschaubild.ImagePath;
                }
                else
                {
                    absolutePath = Path.Combine(_vorschaubild.InitialDir, _vorschaubild.ImagePath);
                }

                // The file is loaded through System.Drawing and converted to a WPF BitmapSource
                // through an HBITMAP. The using block disposes the Bitmap afterwards.
                if (File.Exists(absolutePath))
                {
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(absolutePath))
                    {
                        // GetHbitmap allocates a new GDI handle that the caller owns. The finally
                        // block frees it with DeleteObject even if the conversion throws.
                        IntPtr bitmapIntPtr = bitmap.GetHbitmap();
                        try
                        {
                            System.Windows.Int32Rect rect = System.Windows.Int32Rect.Empty;
                            res = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(bitmapIntPtr, IntPtr.Zero, rect, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                        }
                        finally
                        {
                            DeleteObject(bitmapIntPtr);
                        }
                    }
                }
                // zur Zeit geht das Laden, wenn die Datei nicht exisitert, nicht weiter!!
                else
                {
                    // A missing file is logged as an error and the method returns null, so Image1
                    // is cleared.
                    imosLogging.Log(CoderE.FILE_OPEN_ERROR, SeverityE.ERROR, string.Format("Connection: File \"{0}\" not exists", absolutePath));
                }
            }
            return res;
        }
        #endregion
        #region GetComboBoxValue
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            object result = null;
            switch (fieldID)
            {
                case FIELD_ID.VISUALISIERUNGSGRAD:
                    {
                        // Returns the boxed Visugrad index, the CpInfo key or the FuncElem index.
                        // These match what SetComboBoxValue writes (Index, Key, Index). Other ids
                        // return null.
                        result = connDesc.Visugrad;
                        break;
                    }
                case FIELD_ID.FERTIGUNGSINF:
                    {
                        result = connDesc.CpInfo;
                        break;
                    }
                case FIELD_ID.BESCHALG:
                    {
                        result = connDesc.FuncElem;
                        break;
                    }
                case FIELD_ID.HINZUFÜGEN:
                    {
                        break;
                    }
            }
            return result;
        }
        #endregion
        #region GetStringLength
        /// <summary>
        /// Nutzung DB.Column.Length
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            // After the type check, the FIELD_ID value is passed to the private overload, which
            // switches on the id directly.
            return GetStringLength((IConnDesc)fields, fieldID.Value);
        }
        private int GetStringLength(IConnDesc connDesc, FIELD_ID type)
        {
            int res;

            switch (type)
            {
                case FIELD_ID.FERTIGUNGSINF:
                    {
                        // Each text field's maximum length is the column size that the record
                        // reports for its database column. Price uses the SPRICE string column.
                        res = connDesc.GetFieldInfo("Cpinfo").ColumnSize;
                        break;
                    }
                case FIELD_ID.VORSCHAUBILD:
                    {
                        res = connDesc.GetFieldInfo("PHOTO").ColumnSize;
                        break;
                    }
                case FIELD_ID.ARTIKELNUMMER:
                    {
                        res = connDesc.GetFieldInfo("ARTICLE_ID").ColumnSize;
                        break;
                    }
                case FIELD_ID.BESTELLNUMMER:
                    {
                        res = connDesc.GetFieldInfo("ORDER_ID").ColumnSize;
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_1:
                    {
                        res = connDesc.GetFieldInfo("TEXT_SHORT").ColumnSize;
                        break;
                    }
                case FIELD_ID.BEZEICHNUNG_2:
                    {
                        res = connDesc.GetFieldInfo("CONNTYPE").ColumnSize;
                        break;
                    }
                case FIELD_ID.ANBIETER:
                    {
                        res = connDesc.GetFieldInfo("SUPPLIER").ColumnSize;
                        break;
                    }
                case FIELD_ID.FARBE:
                    {
                        res = connDesc.GetFieldInfo("COLOR").ColumnSize;
                        break;
                    }
                case FIELD_ID.PREIS:
                    {
                        res = connDesc.GetFieldInfo("SPRICE").ColumnSize;
                        break;
                    }
                case FIELD_ID.KALKUKATIONSFAKTOR:
                    {
                        res = connDesc.GetFieldInfo("SCFACTOR").ColumnSize;
                        break;
                    }
                case FIELD_ID.GREWICHT:
                    {
                        res = connDesc.GetFieldInfo("SWEIGHT").ColumnSize;
                        break;
                    }
                case FIELD_ID.ERSTELLT_VON:
                    {
                        res = connDesc.GetFieldInfo("EDITOR").ColumnSize;
                        break;
                    }
                case FIELD_ID.GEAENDERT_VON:
                    {
                        res = connDesc.GetFieldInfo("LCEDITOR").ColumnSize;
                        break;
                    }
                case FIELD_ID.IFURN_ID:
                    {
                        res = connDesc.GetFieldInfo("IFURN_ID").ColumnSize;
                        break;
                    }
                // Ids without a column, such as dates and combos, log a warning and return 0.
                default:
                    {
                        imosLogging.Log(CoderE.ARGUMENTNULL, SeverityE.WARNING,
                            string.Format("VerbinderPropertyGridViewModel.GetStringLength(IConnDesc, FIELD_ID): type {0} not implemented, res == 0", type));
                        res = 0;
                        break;
                    }
            }
            return res;
        }

        #endregion
        #region GetDateTimeValue
        protected override DateTime? GetDateTimeValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldID = type as FIELD_ID?;

            if (fieldID == null || !(fields is IConnDesc))
                throw new NotSupportedException();

            IConnDesc connDesc = (IConnDesc)fields;

            // Only the four date ids return a value; every other id gives null.
            DateTime? result = default(DateTime?);
            switch (fieldID)
            {
                case FIELD_ID.ERSTELLT_AM:
                    {
                        result = connDesc.Date_Create;
                        break;
                    }
                case FIELD_ID.GEAENDERT_AM:
                    {
                        result = connDesc.Last_Change;
                        break;
                    }
                case FIELD_ID.GUELTIG_VON:
                    {
                        result = connDesc.Release_Date;
                        break;
                    }
                case FIELD_ID.GUELTIG_BIS:
                    {
                        result = connDesc.Valid_Until_Date;
                        break;
                    }
            }
            return result;
        }
        #endregion
        #region comboBoxPropertyViewModel_OnButtonClick
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            FavoriteComboBoxPropertyViewModel ctrl = sender as FavoriteComboBoxPropertyViewModel;
            // HistoryTranslation maps the control's favourite type to a navigation item type.
            // Without a favourite control, a mapping or a message broker, the click does nothing.
            EnumShare.SelectedObjItemType? menuItemType = ctrl != null ? HistoryTranslation.GetRight(ctrl.FavoriteType) : null;
            if (ctrl != null && menuItemType != null && _messageBroker != null)
            {
                string itemStr = string.Empty;
                if (ctrl.SelectedItem != null)
                    itemStr = ctrl.SelectedItem.Name;
                // The control itself is the callback handler for the navigation. FolderItem is the
                // selected entry's name, or empty when nothing is selected.
                NavigateItemMessage msg = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = ctrl,
                    CurrentType = (EnumShare.SelectedObjItemType)menuItemType,
                    FieldId = ctrl.FieldId,
                    FolderItem = itemStr,
                    NewOne = true
                };
                // Suche Inhalt des SelectedItem in der Favoriten-Liste
                _messageBroker.TryReceive<INavigateItemMessage>(msg);
            }
        }
        #endregion
        #region _visuPathVariable
        private void InitImosEnvSettings()
        {
            // Defaults: no preview folder and expert mode on. They remain in effect when the imos
            // API service cannot be resolved.
            _str_IvisPath = string.Empty;
            _connectionsExpertmodeEnabled = true;

            IimosAPIInterface imosAPIInterface;
            if (ServiceLocator.TryResolve<IimosAPIInterface>(out imosAPIInterface))
            {
                int intValue;
                string strValue;

                // A return value of 0 or more counts as success. A value that parses as an integer
                // turns expert mode off only when it is 0; "2" keeps it on, and text that does not
                // parse leaves the default.
                if (imosAPIInterface.GetImosEnvSetting(@"ENABLE_CONNECTIONS_EXPERTMODE", out strValue) >= 0)
                {
                    if (TryParseInvariantCulture(strValue, out intValue))
                    {
                        _connectionsExpertmodeEnabled = intValue != 0;
                    }
                }
                // The setting is written straight into the field through the out parameter, so the
                // field holds whatever the call assigned even when it reports failure.
                if (imosAPIInterface.GetImosEnvSetting(@"CONNECTOR_PATH", out _str_IvisPath) >= 0)
                {
                    // Adds a trailing backslash, so "D:\conn" becomes "D:\conn\". An empty value
                    // stays empty.
                    if (!string.IsNullOrEmpty(_str_IvisPath) && !_str_IvisPath.EndsWith(@"\"))
                    {
                        _str_IvisPath += @"\";
                    }
                }
            }
        }
        #endregion



        #region GetDataChanged
        protected override bool GetDataChanged()
        {
            bool changed = base.GetDataChanged();

            // The work-group change flag is combined with the base result only when both sections
            // exist, which is never the case in import mode.
            if (_groupMerkmale != null && _groupBearbeitungsgruppen != null)
            {
                changed = changed || _groupBearbeitungsgruppen.DataChanged;
            }
            return changed;
        }
        #endregion
        #region _vorschaubild_OnImageShiftChange
        private void _vorschaubild_OnImageShiftChange(object sender, EventArgs e)
        {
            if (_messageBroker != null)
            {
                // Publishes the same kind of focus message that OnFocusedItem handles, naming the
                // preview control as the focused item. Nothing is sent without a message broker.
                PropertyItemFocusedMessage msg = new PropertyItemFocusedMessage()
                {
                    FocusedItem = _vorschaubild,
                };
                _messageBroker.TryReceive<IPropertyItemFocusedMessage>(msg);
            }
        }
        #endregion

    }
}

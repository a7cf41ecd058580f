/*
 * Builds the property grid for one cross-section model object. The constructor stores the model,
 * the SQL connection, the section number and the import flag, resolves services, and then builds
 * all groups in one pass: basic settings, commercial info, construction, connectors (only outside
 * import mode) and machinings. Each field is a property view model from a Create helper whose
 * getter, setter, length and image delegates capture a FIELD_ID and route through shared
 * switch-based accessors that read and write the model. Changing the self-manufacture flag,
 * material or coating re-runs UpdateGeometrie, which swaps slots 1 and 2 of the basic group and
 * toggles related fields. Favourite and machining clicks are re-raised through public events, and
 * SetProperty forwards to the last machining view model whose favourite was clicked.
 */
using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Controls.GridView;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;

using WPFFramework.ViewModel;
using WPFFramework.Services;
using WPFFramework.HelperClassen;
using imos.MVVMHelper;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows.Media;
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Hält die Anzeigeinformationen des Querschnittes und dessen Bearbeitungsstuff
    /// </summary>
    public class IctSectionPropertyGridViewModel : GroupPropertyViewModel
    {
        #region Private Member
        /// <summary>
        /// Keys every editable field. The same value selects the branch in each accessor switch, is
        /// passed to SetUniqueId, and its ToString() name becomes FieldId on combo boxes. An id
        /// with no case in a given accessor falls through to that accessor's default: null, an
        /// empty string, false, -1 or no write at all.
        /// </summary>
        enum FIELD_ID
        {
            FORMAT, EIGENFERTIGUNG, FARBPRINZIP, QUERSCHNITTS_GEOMETRIE, DARSTELLEN, BESTELLNUMMER, ARTIKELNUMMER, KATEGORIE,
            LAENGENGEWICHT, KALKULATIONSFAKTOR, VORGABEMASS_Y, VORGABEMASS_X, KONTURVERLAUF, LINEARE_TEILUNG,
            VERBINDER_SITUATIONEN, BOHRLOCHER, LOCHREIHEN, NUTEN, BEARBEITUNGSGRUPPEN, RECHTECKTASCHEN, KREISTASCHEN,
            SCHLOSSKAESTEN, STULPE, FERTIGUNGSINF, FERTIGUNGSMASSE_MASS_X, FERTIGUNGSMASSE_MASS_Y, FERTIGUNGSMASSE_AUFMASS, FERTIGUNGSMASSE_WANDDICKE,
            BEZUNGSPUNKT_MASS_Y, BEZUNGSPUNKT_MASS_X, KOSTEN, MATERIAL, BESICHICHTUNG, NUTVERERBUNG, MATERIAL_MASERUNGSWINKEL, BESCHICHTUNG_MASERUNGSWINKEL,
            LINEARE_TEILUNG_VERBINDER, AUFMASS, START_PUNKT_X, START_PUNKT_Y, START_PUNKT_Z, DIMENSIONS_X, DIMENSIONS_Y, DIMENSIONS_Z, ANBIETER, INFOFOLDER
        }

        /// <summary>
        /// Machining list view model built in FillGroupPropertyBearbeitungen; the same instance is
        /// also added to _listBearbeitungVM, so both references point at one object.
        /// </summary>
        private AlleBearbeitungenPropertyGridViewModel _bearbeitungenVM;
        /// <summary>
        /// Last machining view model that raised a favourite click, stored by
        /// bearbeitungVM_OnFavoritClick and read by SetProperty; it stays null until the first such
        /// click.
        /// </summary>
        private BearbeitungPropertyGridViewModel _bearbeitungVM;

        /// <summary>
        /// Looked up in the constructor and possibly left null; memoizer and GetMachiningLabel test
        /// it before every use and skip the API work when it is missing.
        /// </summary>
        private IimosAPIInterface _apiInterface;
        private IimosDataList _dataList;
        /// <summary>
        /// The model all accessors read and write. When it is null most group builders add no
        /// fields, and UpdateGeometrie does nothing.
        /// </summary>
        private IExtrupar _extrupar;
        private IList<BearbeitungPropertyGridViewModel> _listBearbeitungVM;
        
        /// <summary>
        /// Kept as a field so UpdateGeometrie can hide the whole commercial group when the section
        /// is self-made and show it again otherwise.
        /// </summary>
        private GroupPropertyViewModel _groupStucklisteninfo;
        /// <summary>
        /// Kept so UpdateGeometrie can replace items at indices 1 and 2 of this group. It relies on
        /// the fixed order set up in FillGroupPropertyGeometrie.
        /// </summary>
        private GroupPropertyViewModel _groupGeometrie;
        /// <summary>
        /// Null in import mode, because CreateProperies builds the connector group only when
        /// IsImport is false; SetEnabled checks for that.
        /// </summary>
        private VerbindungsstiuationenPropertyGrid _groupVerbinder;

        /// <summary>
        /// Alternative groups that pair a second material or coating combo with a grain-angle
        /// field. They are built but not added to a parent, and UpdateGeometrie inserts them into
        /// slot 1 or 2 when the selected record has a nonzero grain.
        /// </summary>
        private BasePropertyViewModel _materialPVM;               
        private BasePropertyViewModel _beschichtungPVM;
        /// <summary>
        /// Grain-angle fields. GetImage passes the matching one to OnMaserungswinkelClick
        /// subscribers when an image is requested for its id.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _matMaserungswinkel;
        private NumVarTextBoxPropertyViewModel _besMaserungswinkel;
        /// <summary>
        /// Allowance field that UpdateGeometrie shows or hides. Whichever builder runs last assigns
        /// it; in CreateProperies that is FillGroupPropertyKonturverlauf, bound to
        /// FIELD_ID.AUFMASS.
        /// </summary>
        private NumVarTextBoxPropertyViewModel _aufmass;

        private ISQLConnect _sqlConnect;

        protected IApplicationSettings _appSettings;
        /// <summary>
        /// The three values behind the DIMENSIONS_X/Y/Z fields. They live only in this view model,
        /// so edits to those fields never reach the model.
        /// </summary>
        private float _dimensionX;
        private float _dimensionY;
        private float _dimensionZ;

        /// <summary>
        /// Used only to append the number to the group label.
        /// </summary>
        private int _sectionNumber;

        private FavoriteComboBoxPropertyViewModel _farbprinzip;
        /// <summary>
        /// _material and _material2 are two combos bound to the same MATERIAL field of the model.
        /// The coating pair works the same way, and the OnIsChanged handlers keep their IsChanged
        /// flags in step.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _material;
        private FavoriteComboBoxPropertyViewModel _material2;
        private FavoriteComboBoxPropertyViewModel _beschichtung;
        private FavoriteComboBoxPropertyViewModel _beschichtung2;
        private FavoriteComboBoxPropertyViewModel _nutvererbung;
        private FavoriteComboBoxPropertyViewModel _kategorie;
        /// <summary>
        /// Kept as a field only to hold the combo created for linear division in the construction
        /// group.
        /// </summary>
        private FavoriteEditableComboBoxPropertyViewModel _lineareTeilung;
        #endregion

        #region Properties

        /// <summary>
        /// Raised by comboBoxPropertyViewModel_OnButtonClick with the clicked favourite combo as
        /// sender and null event args.
        /// </summary>
        public event EventHandler OnFavouriteClick;
        /// <summary>
        /// Raised with this view model as sender and null args. The machining view model that was
        /// clicked is stored only after the raise.
        /// </summary>
        public event EventHandler OnFavouriteBearbeitungClick;
        /// <summary>
        /// Raised from GetImage on every image request. The sender is the grain-angle field for the
        /// two MASERUNGSWINKEL ids and null for any other id.
        /// </summary>
        public event EventHandler OnMaserungswinkelClick;
        /// <summary>
        /// Forwards a machining list's OnImageShiftClick, passing on the original sender and args
        /// unchanged.
        /// </summary>
        public event EventHandler OnBearbeitungen;

        /// <summary>
        /// Holds the machining list view model added during construction. Assigning a new list
        /// replaces the reference but does not change the groups already built.
        /// </summary>
        public IList<BearbeitungPropertyGridViewModel> ListBearbeitungVM { get { return _listBearbeitungVM; } set { _listBearbeitungVM = value; } }
        /// <summary>
        /// Read once by CreateProperies to decide whether the connector group exists; changing it
        /// later does not add or remove that group.
        /// </summary>
        public bool IsImport { get; set; }
        public VerbindungsstiuationenPropertyGrid GroupVerbinder { get => _groupVerbinder; set => _groupVerbinder = value; }
         
        public FavoriteComboBoxPropertyViewModel Nutvererbung { get => _nutvererbung; set => _nutvererbung = value; }
        /// <summary>
        /// Private setters: Beschichtung and Material are assigned only while the basic group is
        /// built.
        /// </summary>
        public FavoriteComboBoxPropertyViewModel Beschichtung { get => _beschichtung; private set => _beschichtung = value; }
        public FavoriteComboBoxPropertyViewModel Material { get => _material; private set => _material = value; }
        public FavoriteComboBoxPropertyViewModel Farbprinzip { get => _farbprinzip; set => _farbprinzip = value; }
        public IExtrupar Extrupar { get => _extrupar; set => _extrupar = value; }

        /// <summary>
        /// Stores the flag, pushes it to the connector group (absent in import mode), and then lets
        /// the base apply it to the rest of the grid.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            _isEnabled = value;
            if (_groupVerbinder != null) _groupVerbinder.Enabled = value;
            base.SetEnabled(value: value);
        }

        #endregion

        #region ctor
        /// <summary>
        /// Standardkonstructor
        /// </summary>
        /// <param name="extrupar">Querschnittselement, welches zu bearbeiten ist</param>
        public IctSectionPropertyGridViewModel(IExtrupar extrupar,  ISQLConnect sqlConnect, int sectionNumber, bool isImport)
        {
            // Starting values of the default-dimension fields, kept only in this view model.
            // FillGroupPropertyVorgabemasseGruppe binds its three fields to them through
            // GetStringValue and SetStringValue.
            _dimensionX = 700.0f;
            _dimensionY = 350.0f;
            _dimensionZ = 200.0f;

            _extrupar = extrupar;
            _sqlConnect = sqlConnect;
            _sectionNumber = sectionNumber;

            // Set before CreateProperies, because that method reads IsImport to decide whether the
            // connector group is built.
            IsImport = isImport;

            // For section 2 the label is the translated text for 9127 (or "Querschnitt" as
            // fallback) followed by " 2". The interpolated string has no placeholders, so
            // string.Format returns it unchanged.
            Label = Translate(9127, "Querschnitt") + string.Format($" {_sectionNumber}");

            // Created before CreateProperies, because FillGroupPropertyBearbeitungen appends the
            // machining view model to this list.
            _listBearbeitungVM = new List<BearbeitungPropertyGridViewModel>();

            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            // The three services are looked up without throwing when one is missing. The null
            // checks in memoizer and GetMachiningLabel cover a missing _appSettings or
            // _apiInterface.
            ServiceLocator.TryResolve(out _appSettings);
            ServiceLocator.TryResolve(out _apiInterface);
            ServiceLocator.TryResolve(out _dataList);

            // Must run last: it needs the model, the connection, the import flag and the services
            // set above.
            CreateProperies();
        }
        #endregion

        #region Prrivate Methods
        /// <summary>
        /// Erzeugt die kompletten Properties
        /// </summary>
        private void CreateProperies()
        {
            // New groups are gathered in a local collection and handed to Properties only at the
            // end, after UpdateGeometrie has arranged them.
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
            
            // Built first because it creates _material, _beschichtung, _materialPVM,
            // _beschichtungPVM and _farbprinzip, which UpdateGeometrie later reorders or hides.
            _groupGeometrie = FillGroupPropertyGeometrie();
            _groupGeometrie.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_SECTIONGEOMETRY_16);
            properties.Add(_groupGeometrie);

            // Kept in _groupStucklisteninfo so UpdateGeometrie can hide the whole group for
            // self-made sections.
            _groupStucklisteninfo = FillGroupPropertyStucklisteninfo();
            _groupStucklisteninfo.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPPARTLISTINFO_16);
            properties.Add(_groupStucklisteninfo);

            // Assigns _aufmass, which UpdateGeometrie toggles, so it must run before
            // UpdateGeometrie below.
            GroupPropertyViewModel groupKontur = FillGroupPropertyKonturverlauf();
            groupKontur.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPBENDCONTOUR_16);
            properties.Add(groupKontur);

            // Without this branch _groupVerbinder stays null in import mode, and the groups after
            // it move up one position in the grid.
            if (! IsImport)
            {
                _groupVerbinder = FillGroupPropertyVerbinder();
                _groupVerbinder.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTOR_16);
                properties.Add(_groupVerbinder);
            }
            GroupPropertyViewModel groupBearbeitungen = FillGroupPropertyBearbeitungen();
            groupBearbeitungen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMACHINING_16);
            properties.Add(groupBearbeitungen);

            // Runs only after every builder, because it touches _material, _beschichtung,
            // _materialPVM, _beschichtungPVM, _farbprinzip, _groupStucklisteninfo and _aufmass.
            // For a self-made section it swaps slots 1 and 2 of the basic group before the grid
            // first shows it.
            UpdateGeometrie();

            if (_extrupar != null)
            {
                // Empty grain angles become "0.00", so the grain-angle text boxes start with a
                // numeric string. For example, a null or "" Mator becomes "0.00", while "45" is
                // kept as is.
                _extrupar.Mator = (string.IsNullOrEmpty(_extrupar.Mator) ? "0.00" : _extrupar.Mator);
                _extrupar.Surfor = (string.IsNullOrEmpty(_extrupar.Surfor) ? "0.00" : _extrupar.Surfor);
            }

            // Called before the assignment, so it acts on whatever the base holds at this point
            // and not on the groups just gathered in the local collection.
            DestroyProperties(recursive: true);
            Properties = properties;
        }

        /// <summary>
        /// Erzeugt die Gruppe für  Geometrietypen
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyGeometrie()
        {
            // Slot order in this group matters: 0 self-made check box, 1 material, 2 coating, 3
            // colour principle, 4 display grade, 5 production info, 6 spacer. UpdateGeometrie
            // replaces items by index 1 and 2.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT);

            // With no model the group stays empty. UpdateGeometrie returns early in that case too,
            // so its index-based swaps never meet this empty list.
            if (_extrupar != null)
            {
                // Slot 0. Toggling it runs SetCheckBoxValue, which calls UpdateGeometrie to
                // rearrange the group.
                group.Properties.Add(CreateCheckBox(7201, "Eigenfertigung", FIELD_ID.EIGENFERTIGUNG, _extrupar));

                // Slot 1. UpdateGeometrie later puts either this combo or the Material group here,
                // so this call must stay second in the list.
                _material = CreateFavoriteEditableComboBox(5040, "Material", FIELD_ID.MATERIAL, _extrupar, 
                                EnumShare.FavoriteListType.Material_PROFILEXTRU);
                _material.FieldId = FIELD_ID.MATERIAL.ToString();
                // Linked through material_OnIsChanged to its twin inside the Material group, so an
                // edit marks both as changed.
                _material.OnIsChanged += material_OnIsChanged;
                group.Properties.Add(_material);

                // Slot 2, swapped by UpdateGeometrie with the Beschichtung group in the same way
                // as material in slot 1.
                _beschichtung = CreateFavoriteEditableComboBox(9350, "Beschichtung", FIELD_ID.BESICHICHTUNG, _extrupar, EnumShare.FavoriteListType.Beschichtung_PROFILEXTRU);
                _beschichtung.FieldId = FIELD_ID.BESICHICHTUNG.ToString();
                _beschichtung.OnIsChanged += beschichtung_OnIsChanged;
                group.Properties.Add(_beschichtung);

                // Both alternative groups are built here but not added; they wait for
                // UpdateGeometrie to insert them when a record with grain is selected.
                _materialPVM = FillGroupPropertyMaterial();
                _beschichtungPVM = FillGroupPropertyBeschichtung();

                _farbprinzip = CreateFavoriteEditableComboBox(9358, "Farbprinzip", FIELD_ID.FARBPRINZIP, _extrupar, EnumShare.FavoriteListType.Farbprinzip_PROFILEXTRU);
                _farbprinzip.FieldId = FIELD_ID.FARBPRINZIP.ToString();
                group.Properties.Add(_farbprinzip);

                // Loads the display-grade list. A null list skips the insert and is passed on as
                // null, while any other list gets an empty entry with Index 0 at the front, which
                // SetComboBoxValue stores as Visugrad 0 to clear the value.
                ObservableCollection<DataListElement> visugradCollection = new VisugradCollection(_sqlConnect).GetList();
                if (visugradCollection != null)
                {
                    //Null-Eintrag einfügen
                    visugradCollection.Insert(0, new DataListElement { Index = 0, Name = "" });
                }
                // Uses CreateComboBox, so a selection goes through SetComboBoxValue and stores the
                // element's Index rather than text.
                group.Properties.Add(CreateComboBox(7631, "Darstellen ab", FIELD_ID.DARSTELLEN, _extrupar, visugradCollection));

                // Bound to FIELD_ID.INFOFOLDER, so typed text is written to Infofolder through
                // SetStringValue.
                FavoriteEditableComboBoxPropertyViewModel infofolderProp = CreateFavoriteEditableComboBox(7190, "Fertigungsinformation",
                    FIELD_ID.INFOFOLDER, _extrupar, EnumShare.FavoriteListType.Infofolder_PROFILEXTRU);
                infofolderProp.FieldId = FIELD_ID.INFOFOLDER.ToString();
                group.Properties.Add(infofolderProp);

                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Erzeugt die Gruppe für Bezungspunkt
        /// </summary>
        /// <returns></returns>
        private BasePropertyViewModel FillGroupPropertyBezungspunkt()
        {
            // Builds a group with the reference-point X and Y fields; with no model it returns the
            // labelled group empty.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(9132, "Bezungspunkt");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (_extrupar != null)
            {
                //Keine Mappen notwendig
                var dimXProperty = CreateNumVarTextBox(9130, "Maß X", FIELD_ID.BEZUNGSPUNKT_MASS_X, _extrupar);
                var dimYProperty = CreateNumVarTextBox(9131, "Maß Y", FIELD_ID.BEZUNGSPUNKT_MASS_Y, _extrupar);
                // NONE overrides the SIZE conversion that CreateNumVarTextBox sets, so these
                // values pass without size conversion.
                dimXProperty.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;
                dimYProperty.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;
                group.Properties.Add(dimXProperty);
                group.Properties.Add(dimYProperty);
            }

            return group;
        }

        /// <summary>
        /// Erzeugt die Gruppe für Fertigungsmaße
        /// </summary>
        /// <returns></returns>
        private BasePropertyViewModel FillGroupPropertyFertigungsmasse()
        {
            // Builds the production-dimension group. It assigns _aufmass, which replaces any
            // earlier value of that field.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(9129, "Fertigungsmaße");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (_extrupar != null)
            {
                //Keine Mappen notwendig
                var dimXProperty = CreateNumVarTextBox(9130, "Maß X", FIELD_ID.FERTIGUNGSMASSE_MASS_X, _extrupar);
                var dimYProperty = CreateNumVarTextBox(9131, "Maß Y", FIELD_ID.FERTIGUNGSMASSE_MASS_Y, _extrupar);
                // Both dimensions drop the default SIZE conversion, while the wall thickness added
                // below keeps it.
                dimXProperty.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;
                dimYProperty.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;

                // Bound to FERTIGUNGSMASSE_AUFMASS. It reads and writes the same model Aufmass as
                // the AUFMASS field in the construction group.
                _aufmass = CreateNumVarTextBox(9374, "Aufmaß", FIELD_ID.FERTIGUNGSMASSE_AUFMASS, _extrupar);
                _aufmass.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;

                group.Properties.Add(dimXProperty);
                group.Properties.Add(dimYProperty);
                group.Properties.Add(_aufmass);
                group.Properties.Add(CreateNumVarTextBox(5444, "Wanddicke", FIELD_ID.FERTIGUNGSMASSE_WANDDICKE, _extrupar));
            }

            return group;
        }

        /// <summary>
        /// Erzeugt die Gruppe Material
        /// </summary>
        /// <returns></returns>
        private BasePropertyViewModel FillGroupPropertyMaterial()
        {
            // Builds the grouped material view: a second material combo plus its grain angle.
            // UpdateGeometrie shows it in slot 1 when the material has a nonzero grain.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(5040, "Material");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (_extrupar != null)
            {
                //Keine Mappen notwendig
                _material2 = CreateFavoriteEditableComboBox(5040, "Material", FIELD_ID.MATERIAL, _extrupar, EnumShare.FavoriteListType.Material_PROFILEXTRU);
                _material2.FieldId = FIELD_ID.MATERIAL.ToString();
                _material2.OnIsChanged += material_OnIsChanged;
                group.Properties.Add(_material2);

                // Reads and writes Mator through GetStringValue and SetStringValue.
                _matMaserungswinkel = CreateNumVarTextBox(5079, "Maserungswinkel", FIELD_ID.MATERIAL_MASERUNGSWINKEL, _extrupar);
                group.Properties.Add(_matMaserungswinkel);
            }

            return group;
        }

        /// <summary>
        /// Re-entry guard. While true, material_OnIsChanged returns at once.
        /// </summary>
        private bool _inFkt_material_OnIsChanged = false;
        /// <summary>
        /// Copies IsChanged from whichever material combo changed to its twin. For example, editing
        /// _material sets _material2.IsChanged to true. If that assignment raises OnIsChanged
        /// again, the nested call finds the flag set and stops, so the two never bounce updates
        /// back and forth.
        /// </summary>
        protected void material_OnIsChanged(BasePropertyViewModel sender, IimosData data)
        {
            if (!_inFkt_material_OnIsChanged)
            {
                // Gives InFkt a setter for the guard flag; the check above relies on the flag
                // being true while this block runs.
                using (imos.Base.InFkt inFkt = new imos.Base.InFkt(delegate(bool value) { _inFkt_material_OnIsChanged = value; }))
                {
                    // A sender other than the two material combos, or a missing twin, leaves
                    // everything unchanged.
                    if ((sender == _material) && (_material2 != null))
                        _material2.IsChanged = sender.IsChanged;
                    else if ((sender == _material2) && (_material != null))
                        _material.IsChanged = sender.IsChanged;
                }
            }
        }

        private bool _inFkt_beschichtung_OnIsChanged = false;
        /// <summary>
        /// Same mirroring as material_OnIsChanged, but for the two coating combos, with its own
        /// guard flag so the two handlers do not block each other.
        /// </summary>
        protected void beschichtung_OnIsChanged(BasePropertyViewModel sender, IimosData data)
        {
            if (!_inFkt_beschichtung_OnIsChanged)
            {
                // Gives InFkt the setter for the coating guard flag, in the same way as the
                // material handler.
                using (imos.Base.InFkt inFkt = new imos.Base.InFkt(delegate(bool value) { _inFkt_beschichtung_OnIsChanged = value; }))
                {
                    if ((sender == _beschichtung) && (_beschichtung2 != null))
                        _beschichtung2.IsChanged = sender.IsChanged;
                    else if ((sender == _beschichtung2) && (_beschichtung != null))
                        _beschichtung.IsChanged = sender.IsChanged;
                }
            }
        }

        /// <summary>
        /// Erzeugt die Gruppe Beschichtung
        /// </summary>
        /// <returns></returns>
        private BasePropertyViewModel FillGroupPropertyBeschichtung()
        {
            // Builds the grouped coating view: a second coating combo plus its grain angle.
            // UpdateGeometrie shows it in slot 2 when the surface has a nonzero grain.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(9350, "Beschichtung");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (_extrupar != null)
            {
                //Keine Mappen notwendig
                _beschichtung2 = CreateFavoriteEditableComboBox(9350, "Beschichtung", FIELD_ID.BESICHICHTUNG, _extrupar, EnumShare.FavoriteListType.Beschichtung_PROFILEXTRU);
                _beschichtung2.FieldId = FIELD_ID.BESICHICHTUNG.ToString();
                _beschichtung2.OnIsChanged += beschichtung_OnIsChanged;
                group.Properties.Add(_beschichtung2);

                _besMaserungswinkel = CreateNumVarTextBox(5079, "Maserungswinkel", FIELD_ID.BESCHICHTUNG_MASERUNGSWINKEL, _extrupar);
                group.Properties.Add(_besMaserungswinkel);
            }

            return group;
        }

        /// <summary>
        /// Erzeugt die Gruppe für kaufmännische Informationen
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyStucklisteninfo()
        {
            // Commercial fields. The whole group is hidden by UpdateGeometrie when the section is
            // self-made.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(19714, "Kaufmännische Informationen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_STUECKLISTENINFO);

            if (_extrupar != null)
            {
                // Order and article numbers use var text boxes whose input length comes from
                // GetStringLength (ORDERID and ARTIKELNR columns).
                group.Properties.Add(CreateVarTextBox(9361, "Bestellnummer", FIELD_ID.BESTELLNUMMER, _extrupar));
                group.Properties.Add(CreateVarTextBox(6128, "Artikelnummer", FIELD_ID.ARTIKELNUMMER, _extrupar));
                // The supplier uses a plain text box. GetStringLength has no ANBIETER case, so it
                // reports -1 for it.
                group.Properties.Add(CreateTextBox(4837, "Anbieter", FIELD_ID.ANBIETER, _extrupar));

                // Category combo; typed text is written to Extrudecat through SetStringValue.
                _kategorie = CreateFavoriteEditableComboBox(6987, "Materialkategorie", FIELD_ID.KATEGORIE, _extrupar, EnumShare.FavoriteListType.Materialkategorie);
                _kategorie.FieldId = FIELD_ID.KATEGORIE.ToString();
                group.Properties.Add(_kategorie);

                // These three numeric fields keep the default SIZE conversion of
                // CreateNumVarTextBox. Cost is stored as a number plus a string, while the
                // calculation factor and weight are stored only as strings.
                group.Properties.Add(CreateNumVarTextBox(9183, "Preis[€/ m]", FIELD_ID.KOSTEN, _extrupar));
                group.Properties.Add(CreateNumVarTextBox(9365, "Kalkulationsfaktor", FIELD_ID.KALKULATIONSFAKTOR, _extrupar));
                group.Properties.Add(CreateNumVarTextBox(19740, "Gewicht [kg / m]", FIELD_ID.LAENGENGEWICHT, _extrupar));

                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Erzeugt die Gruppe für Konturverlauf
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyKonturverlauf()
        {
            // Construction group. Its allowance field becomes the _aufmass that UpdateGeometrie
            // toggles.
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(12020, "Konstruktion");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_KONTUR);
            
            if (_extrupar != null)
            {
                // Reassigns _aufmass, this time bound to AUFMASS. Both allowance ids read and
                // write the same model Aufmass.
                _aufmass = CreateNumVarTextBox(9374, "Aufmass", FIELD_ID.AUFMASS, _extrupar);
                _aufmass.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;

                group.Properties.Add(_aufmass);

                // The last argument enables favourites. This combo reads through GetStringValue
                // (Gap), unlike the editable combos, which read through GetComboBoxValue.
                group.Properties.Add(_lineareTeilung = CreateFavoriteVarEditableComboBox(5266, "Lineare Teilung", FIELD_ID.LINEARE_TEILUNG,
                                                _extrupar, EnumShare.FavoriteListType.LineareTeilung_PROFILEXTRU, true));

                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Erzeugt die Gruppe für Verbindergenerierung
        /// </summary>
        /// <returns></returns>
        private VerbindungsstiuationenPropertyGrid  FillGroupPropertyVerbinder()
        {
            // Reads Name and Childnum with no null check, so it needs a non-null _extrupar. It
            // sets the field and returns it, and the caller assigns the same instance again.
            _groupVerbinder = new VerbindungsstiuationenPropertyGrid(_extrupar.Name, _extrupar.Childnum);
            return _groupVerbinder;
        }
        
        /// <summary>
        /// Erzeugt die Gruppe für Bearbeitungen
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyBearbeitungen()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();

            group.Label = Translate(5056, "Bearbeitungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB);

            if (_extrupar != null)
            {
                _nutvererbung = CreateFavoriteEditableComboBox(9133, "Nutvererbung", FIELD_ID.NUTVERERBUNG, _extrupar, EnumShare.FavoriteListType.Nutvererbung_PROFILEXTRU);
                _nutvererbung.FieldId = FIELD_ID.NUTVERERBUNG.ToString();
                group.Properties.Add(_nutvererbung);

                // Loads the machinings for this section's name and child number and keeps only
                // those with Type below 9. For example, Type 8 is kept and Type 9 is dropped. Cast
                // throws InvalidCastException if an element is not an IBearbeitung.
                ObservableCollection<IBearbeitung> imosDataCollection = new ObservableCollection<IBearbeitung>((new MvkbearbCollection(_sqlConnect).GetimosDataCollection(_extrupar.Name, _extrupar.Childnum)).Cast<IBearbeitung>().Where(p => p.Type < 9));

                // The machining list gets the section name, the MVK type, the child number, three
                // -1.0f values and the filtered machinings.
                _bearbeitungenVM = new AlleBearbeitungenPropertyGridViewModel(_extrupar.Name, BearbeitungPrinzType.MVK, _extrupar.Childnum, -1.0f, -1.0f, -1.0f, imosDataCollection);

                // Both events are re-raised through this view model's public events.
                _bearbeitungenVM.OnFavoritClick += bearbeitungVM_OnFavoritClick;
                _bearbeitungenVM.OnImageShiftClick += bearbeitungVM_OnImageShiftClick;

                group.Properties.Add(_bearbeitungenVM);

                _listBearbeitungVM.Add(_bearbeitungenVM);
            }

            return group;
        }

        private void bearbeitungVM_OnImageShiftClick(object sender, EventArgs e)
        {
            // Skips the forwarding when nobody subscribed; otherwise the original sender and args
            // are passed on.
            if (OnBearbeitungen != null)
                OnBearbeitungen(sender, e);
        }

        private void bearbeitungVM_OnFavoritClick(object sender, EventArgs e)
        {
            // The event is raised before _bearbeitungVM is updated. A subscriber that calls
            // SetProperty from inside it reaches the previously stored view model, or null on the
            // first click.
            if(OnFavouriteBearbeitungClick != null)
                OnFavouriteBearbeitungClick(this, null);

            // Cast throws InvalidCastException if the sender is not a
            // BearbeitungPropertyGridViewModel.
            _bearbeitungVM = (BearbeitungPropertyGridViewModel)sender;
        }

        /// <summary>
        /// Returns an EventHandler bound to one machining type, expander and base label. Each call
        /// opens the machining dialog for this section, then refreshes the expander label with the
        /// new count and sets the model's Workings flag.
        /// </summary>
        private EventHandler memoizer(WPFFramework.Services.MachiningType type, ExpanderWithButtonPropertyViewModel expander, string baseLabel)
        {
            // Local copies captured by the lambda; each returned handler keeps the type and label
            // it was created with.
            WPFFramework.Services.MachiningType memoType = type;
            string                              memoLabel = baseLabel;

            return (object sender, EventArgs e) =>
            {
                // With no API interface the handler does nothing at all.
                if (_apiInterface != null)
                {
                    // Defaults to UIDispatcher.WindowHandle and prefers the MAIN_WINDOW_HANDLE
                    // setting when one is stored. The cast throws InvalidCastException if that
                    // setting is not a boxed IntPtr.
                    IntPtr handle = UIDispatcher.WindowHandle;
                    if (_appSettings != null)
                    {
                        object result = _appSettings.GetSetting("MAIN_WINDOW_HANDLE");
                        if (result != null)
                        {
                            handle = (IntPtr)result;
                        }
                    }
                    // Child number 0 is sent when no model is attached.
                    _apiInterface.DoMvkMachiningDlg(_extrupar != null ? _extrupar.Childnum : 0, memoType, handle);

                    // The label is refreshed after the dialog returns, so the count includes
                    // machinings added or removed in it.
                    if (expander != null)
                        expander.Label = GetMachiningLabel(baseLabel: memoLabel, type: memoType);

                    if (_extrupar != null)
                    {
                        // Counts machinings of every type, not only memoType. For example, a count
                        // of 2 gives Workings true and a count of 0 gives false.
                        int count = _apiInterface.CountAllMvkMachiningsOfChild(_extrupar.Childnum);

                        _extrupar.Workings = ((count > 0) ? true : false);
                    }
                }
            };
        }

        /// <summary>
        /// Builds "label (count)" for one machining type. For example, "Nuten" with 4 machinings
        /// gives "Nuten (4)". Without the API interface the base label is returned unchanged.
        /// </summary>
        private string GetMachiningLabel(string baseLabel, WPFFramework.Services.MachiningType type)
        {
            string normalLabel = baseLabel;
            if (_apiInterface != null)
            {
                // Uses child number 0 when no model is attached, the same as the dialog call in
                // memoizer.
                int count = _apiInterface.CountMvkMachiningsOfChild(documentNumber: (_extrupar != null) ? _extrupar.Childnum : 0, machiningType: type);
                normalLabel = string.Format(format: "{0} ({1})", arg0: baseLabel, arg1: count);
            }

            return normalLabel;
        }
        
        /// <summary>
        /// Erzeugt die Gruppe für Vorgabemaße
        /// </summary>
        /// <returns></returns>
        private GroupPropertyViewModel FillGroupPropertyVorgabemasseGruppe()
        {
            // The collection initializer under Properties adds to the collection the new group
            // already exposes; it does not replace it. The fields are bound to _extrupar with no
            // null check, so their accessors throw NotSupportedException when run against a null
            // model.
            GroupPropertyViewModel group = new GroupPropertyViewModel
            {
                Label = Translate(5078, "Vorgabemasse"),
                Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSAMPLEDIMENSION_16),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_BTART_VORG),
                Properties = 
                {
                    CreateNumTextBox(9130, "Maß X", FIELD_ID.DIMENSIONS_X, _extrupar),
                    CreateNumTextBox(9131, "Maß Y", FIELD_ID.DIMENSIONS_Y, _extrupar)
                }
            };

            // Z is added after the initializer with its own label id. All three values stay in
            // _dimensionX/Y/Z.
            NumTextBoxPropertyViewModel dimZproperty = CreateNumTextBox(9766, "Maß Z", FIELD_ID.DIMENSIONS_Z, _extrupar);
            group.Properties.Add(dimZproperty);

            return group;
        }
        #endregion

        #region Create Properties
        /// <summary>
        /// Erzeugt ein generisches Dropdownmenu
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        /// <param name="list">List der Einträge</param>
        /// <returns></returns>
        private ComboBoxPropertyViewModel CreateComboBox(int msg ,string label, FIELD_ID type, imos.Data.IimosData imosData, 
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> list)
        {
            // The getter returns the raw object from GetComboBoxValue, and a selection is written
            // back as a DataListElement through SetComboBoxValue, so only ids handled there change
            // the model.
            var prop = PropertyGridHelperClass.GetComboBoxProperty(
                this.Translate(msg, label),
                imosData,
                list,
                delegate(imos.Data.IimosData modelObject) { return GetComboBoxValue(modelObject, type); },
                delegate(imos.Data.IimosData modelObject, imos.Data.Model.Basisdaten.DataListElement newValue) { SetComboBoxValue(modelObject, type, newValue); });

            // Each delegate captures this call's FIELD_ID, so every property keeps its own field
            // id for reads, writes and images.
            prop.SetImage(imosData, delegate(imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            prop.SetUniqueId(type);
            return prop;
        }

        /// <summary>
        /// Erzeugt generisches Zahlentextfeld
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        private NumTextBoxPropertyViewModel CreateNumTextBox(int msg, string label, FIELD_ID type, imos.Data.IimosData imosData)
        {
            // Same delegate wiring as the var text box, but with no conversion type argument.
            var prop = PropertyGridHelperClass.GetNumTextBoxProperty(
                this.Translate(msg, label),
                imosData,
                delegate(imos.Data.IimosData modelObject) { return GetStringValue(modelObject, type); },
                delegate(imos.Data.IimosData modelObject, string newValue) { SetStringValue(modelObject, type, newValue); },
                delegate(imos.Data.IimosData modelObject) { return GetStringLength(modelObject, type); });

            prop.SetImage(imosData, delegate(imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            prop.SetUniqueId(type);
            return prop;
        }

        /// <summary>
        /// Erzeugt ein generisches Dropdownmenu mit Favoriten
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        /// <param name="favoriteType">FavoritenTyp</param>
        private FavoriteComboBoxPropertyViewModel CreateFavoriteComboBox(int msg, string label, FIELD_ID type, imos.Data.IimosData imosData, EnumShare.FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            // Reads through GetComboBoxValue and writes a DataListElement through
            // SetComboBoxValue. The nullable flag is passed on unchanged to the helper.
            var prop = PropertyGridHelperClass.GetFavoriteComboBoxProperty(
                this.Translate(msg, label),
                imosData,
                favoriteType,
                delegate(imos.Data.IimosData modelObject) { return GetComboBoxValue(modelObject, type); },
                delegate(imos.Data.IimosData modelObject, imos.Data.Model.Basisdaten.DataListElement newValue) { SetComboBoxValue(modelObject, type, newValue); },
                favoritesEnabled: favoritesEnabled);

            // Every favourite combo sends its button clicks to
            // comboBoxPropertyViewModel_OnButtonClick, which raises OnFavouriteClick.
            prop.OnButtonClick += new EventHandler(comboBoxPropertyViewModel_OnButtonClick);

            prop.SetImage(imosData, delegate (imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            // FieldId is the enum name, for example "MATERIAL".
            prop.FieldId = type.ToString();
            prop.SetUniqueId(type);
            return prop;
        }

        protected void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // as yields null for a sender of another type, and that null is then passed on as the
            // event sender.
            FavoriteComboBoxPropertyViewModel vm = sender as FavoriteComboBoxPropertyViewModel;

            if (OnFavouriteClick != null)
                OnFavouriteClick(vm, null);
        }

        /// <summary>
        /// Erzeugt generisches VarTextFeld
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="fieldId">ID zur Unterscheidung</param>
        /// <param name="model">Model, auf das sich das Feld bezieht</param>
        protected VarTextBoxPropertyViewModel CreateVarTextBox<T>(int labelId, string label, T fieldId, imos.Data.IimosData model)
        {
            //Erzeugung der komplexen Properties
            var property = PropertyGridHelperClass.GetVarTextBoxProperty(
                this.Translate(labelId, label),
                model,
                delegate(imos.Data.IimosData modelObject) { return GetStringValue<T>(modelObject, fieldId); },
                delegate(imos.Data.IimosData modelObject, string newValue) { SetStringValue<T>(modelObject, fieldId, newValue); },
                delegate(imos.Data.IimosData modelObject) { return GetStringLength<T>(modelObject, fieldId); });

            //Alle Felder erhalten ein passendes Bild und die Id
            property.SetImage(model, delegate(imos.Data.IimosData modelObject) { return GetImage<T>(modelObject, fieldId); });
            property.SetUniqueId(fieldId);
            return property;
        }

        /// <summary>
        /// Erzeugt generisches NumVarTextFeld
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        private NumVarTextBoxPropertyViewModel CreateNumVarTextBox(int msg, string label, FIELD_ID type, imos.Data.IimosData imosData)
        {
            //Erzeugung der komplexen Properties
            NumVarTextBoxPropertyViewModel prop = PropertyGridHelperClass.GetNumVarTextBoxProperty(
                this.Translate(msg, label),
                imosData,
                delegate(imos.Data.IimosData modelObject) { return GetStringValue(modelObject, type); },
                delegate(imos.Data.IimosData modelObject, string newValue) { SetStringValue(modelObject, type, newValue); },
                delegate(imos.Data.IimosData modelObject) { return GetStringLength(modelObject, type); }, NumBasePropertyViewModel.CONV_TYPE.SIZE);

            //Alle Felder erhalten ein passendes Bild und die Id
            prop.SetImage(imosData, delegate(imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            prop.SetUniqueId(type);
            return prop;
        }


        /// <summary>
        /// Erzeugt ein generisches Textfeld
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        private TextBoxPropertyViewModel CreateTextBox(int msg, string label, FIELD_ID type, imos.Data.IimosData imosData)
        {
            // Plain text box using the same string accessors and length lookup as the var text
            // box.
            var prop = PropertyGridHelperClass.GetTextBoxProperty(
                this.Translate(msg, label),
                imosData,
                delegate(imos.Data.IimosData modelObject) { return GetStringValue(modelObject, type); },
                delegate(imos.Data.IimosData modelObject, string newValue) { SetStringValue(modelObject, type, newValue); },
                delegate (imos.Data.IimosData modelObject) { return GetStringLength(modelObject, type); });

            //Alle Felder erhalten ein passendes Bild und die Id
            prop.SetImage(imosData, delegate (imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            prop.SetUniqueId(type);
            return prop;
        }

        /// <summary>
        /// Erzeugt ein generisches Dropdownmenu mit Favoriten
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        /// <param name="favoriteType">FavoritenTyp</param>
        private FavoriteEditableComboBoxPropertyViewModel CreateFavoriteEditableComboBox(int msg, string label, FIELD_ID type, imos.Data.IimosData imosData, EnumShare.FavoriteListType favoriteType, bool? favoritesEnabled = null)
        {
            // Reads GetComboBoxValue through as string, so a non-string value (such as the boxed
            // int that FORMAT gives) comes back as null. Writes go through SetStringValue, so
            // typed text lands directly in the model's string field. For MATERIAL and
            // BESICHICHTUNG that also runs UpdateGeometrie.
            var prop = PropertyGridHelperClass.GetFavoriteEditableComboBoxProperty(
                this.Translate(msg, label),
                imosData,
                favoriteType,
                delegate (imos.Data.IimosData modelObject) { return GetComboBoxValue(modelObject, type) as string; },
                delegate (imos.Data.IimosData modelObject, string newValue) { SetStringValue(modelObject, type, newValue); },
                delegate (imos.Data.IimosData modelObject) { return GetStringLength(modelObject, type); },
                favoritesEnabled: favoritesEnabled);

            prop.OnButtonClick += new EventHandler(comboBoxPropertyViewModel_OnButtonClick);

            prop.SetImage(imosData, delegate (imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            prop.FieldId = type.ToString();
            prop.SetUniqueId(type);
            return prop;
        }

        /// <summary>
        /// Erzeugt ein generisches Dropdownmenu mit Favoriten
        /// </summary>
        /// <param name="label">Text der Beschriftung</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="imosData">Model, auf das sich das Feld bezieht</param>
        /// <param name="favoriteType">FavoritenTyp</param>
        private FavoriteVarEditableComboBoxPropertyViewModel CreateFavoriteVarEditableComboBox(int msg, string label, FIELD_ID type, imos.Data.IimosData imosData, EnumShare.FavoriteListType favoriteType, 
            bool? favoritesEnabled = null)
        {
            // Unlike the editable combo, it reads through GetStringValue, so it suits fields
            // handled there, such as LINEARE_TEILUNG (Gap).
            var prop = PropertyGridHelperClass.GetFavoriteVarEditableComboBoxProperty(
                this.Translate(msg, label),
                imosData,
                favoriteType,
                delegate (imos.Data.IimosData modelObject) { return GetStringValue(modelObject, type); },
                delegate (imos.Data.IimosData modelObject, string newValue) { SetStringValue(modelObject, type, newValue); },
                delegate (imos.Data.IimosData modelObject) { return GetStringLength(modelObject, type); },
                favoritesEnabled: favoritesEnabled);

            prop.OnButtonClick += new EventHandler(comboBoxPropertyViewModel_OnButtonClick);

            prop.SetImage(imosData, delegate (imos.Data.IimosData modelObject) { return GetImage(modelObject, type); });
            prop.FieldId = type.ToString();
            prop.SetUniqueId(type);
            return prop;
        }
        /// <summary>
        /// Erzeugt eine generische CheckBox
        /// </summary>
        /// <param name="labelId">ID für den Beschriftungstext aus der Sprachdatei</param>
        /// <param name="defaultLabel">Standard-Beschriftung, falls aus Sprachdatei nichts gezogen werden kann</param>
        /// <param name="fieldId">ID zur Unterscheidung</param>
        private CheckBoxPropertyViewModel CreateCheckBox(int labelId, string defaultLabel, FIELD_ID fieldId, imos.Data.IimosData model)
        {
            // Binds to GetCheckBoxValue and SetCheckBoxValue, which only handle EIGENFERTIGUNG;
            // for any other id the box reads false and writes nothing.
            var property = PropertyGridHelperClass.GetCheckBoxProperty(
                this.Translate(labelId, defaultLabel),
                model,
                delegate(imos.Data.IimosData modelObject) { return GetCheckBoxValue(modelObject, fieldId); },
                delegate(imos.Data.IimosData modelObject, bool newValue) { SetCheckBoxValue(modelObject, fieldId, newValue); });

            //Alle Felder erhalten ein passendes Bild und die Id
            property.SetImage(model, delegate(imos.Data.IimosData modelObject) { return GetImage(modelObject, fieldId); });
            property.SetUniqueId(fieldId);
            return property;
        }   
        #endregion

        #region Inner Value Access
        
        /// <summary>
        /// Liefert das Bild für das Property anhand des Feldes
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <returns></returns>
        protected ImageSource GetImage<T>(imos.Data.IimosData fields, T type)
        {
            // as FIELD_ID? gives null for any T other than FIELD_ID, which the next check turns
            // into NotSupportedException.
            FIELD_ID? valueType = type as FIELD_ID?;
            ImageSource img = null;

            // Both a FIELD_ID and an IExtrupar model are required, even though the image itself
            // depends only on the id.
            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            // Stays null unless the id is one of the two grain-angle fields.
            NumVarTextBoxPropertyViewModel prop = null;
            switch (valueType.Value)
            {
                case FIELD_ID.FORMAT:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_FORMAT);  
                    break;
                case FIELD_ID.EIGENFERTIGUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.AUFMASS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.FARBPRINZIP:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFOFOLDER:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;              
                case FIELD_ID.MATERIAL:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_MAT);  
                    break;
                case FIELD_ID.BESICHICHTUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_SURF);  
                    break;
                case FIELD_ID.DARSTELLEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_VISUGRAD);  
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_MASS_X:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_FMASSX);  
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_MASS_Y:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_FMASSY);  
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_WANDDICKE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_WANDDICKE);  
                    break;
                case FIELD_ID.BEZUNGSPUNKT_MASS_X:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_BEZPKTX);  
                    break;
                case FIELD_ID.BEZUNGSPUNKT_MASS_Y:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_BEZPKTY);  
                    break;

                case FIELD_ID.VORGABEMASS_X:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_KONTUR_VORGX);  
                    break;
                case FIELD_ID.VORGABEMASS_Y:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_KONTUR_VORGY);  
                    break;
                case FIELD_ID.KONTURVERLAUF:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_KONTUR_KONTURVERLAUF);  
                    break;
                case FIELD_ID.LINEARE_TEILUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_KONTUR_LINTEIL);  
                    break;
                case FIELD_ID.VERBINDER_SITUATIONEN:        
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_VERBINDER_HINZUFUEGEN);  
                    break;
                
                case FIELD_ID.NUTVERERBUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_NUTVERERBUNG);
                    break;
                case FIELD_ID.BOHRLOCHER:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB);  
                    break;
                case FIELD_ID.LOCHREIHEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_LREIHE);  
                    break;
                case FIELD_ID.NUTEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_NUT);  
                    break;
                case FIELD_ID.BEARBEITUNGSGRUPPEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_GRUPPE);  
                    break;
                case FIELD_ID.RECHTECKTASCHEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_RTASCHE);  
                    break;
                case FIELD_ID.KREISTASCHEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_KTASCHE);  
                    break;
                case FIELD_ID.SCHLOSSKAESTEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_SKASTEN);  
                    break;
                case FIELD_ID.STULPE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_BEARB_STULPE);  
                    break;
                
                case FIELD_ID.BESTELLNUMMER:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_BESTELLNR);  
                    break;
                case FIELD_ID.ARTIKELNUMMER:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_ARTIKELNR);  
                    break;
                case FIELD_ID.KOSTEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_PREISPROMETER);  
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MVK_QUERSCHNITT_KFAKTOR);  
                    break;

                case FIELD_ID.MATERIAL_MASERUNGSWINKEL:
                    // Grain-angle ids produce no image; they only pick the field that is passed to
                    // OnMaserungswinkelClick below.
                    prop = _matMaserungswinkel;
                    break;
                case FIELD_ID.BESCHICHTUNG_MASERUNGSWINKEL:
                    prop = _besMaserungswinkel;
                    break;
            }

            // Raised on every call whatever the id, with prop as sender, which is null for all
            // non-grain ids.
            if (OnMaserungswinkelClick != null)
                OnMaserungswinkelClick(prop, null);

            // Ids without a case, such as KATEGORIE, ANBIETER, LAENGENGEWICHT and the grain
            // angles, return a null image.
            return img;
        }

        /// <summary>
        /// Liefert den Wert des Feldes welcher als String benötigt wird
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <returns></returns>
        protected object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            // Returns the raw model value as an object; callers decide how to cast it.
            FIELD_ID? valueType = type as FIELD_ID?;

            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            object value = null;
            IExtrupar extrupar = fields as IExtrupar;

            switch (valueType.Value)
            {
                case FIELD_ID.FORMAT:
                    // Gives a boxed int, 1 when IsICT is true and 0 otherwise, matching the Index
                    // test in SetComboBoxValue.
                    value = extrupar.IsICT ? 1 : 0;
                    break;
                case FIELD_ID.MATERIAL:
                    value = extrupar.Mat;
                    break;
                case FIELD_ID.BESICHICHTUNG:
                    value = extrupar.Surf;
                    break;               
                case FIELD_ID.QUERSCHNITTS_GEOMETRIE:
                    value = extrupar.SectName;
                    break;
                case FIELD_ID.FARBPRINZIP:
                    value = extrupar.Render;
                    break;
                case FIELD_ID.INFOFOLDER:
                    value = extrupar.Infofolder;
                    break;
                // FERTIGUNGSINF and INFOFOLDER both read Infofolder.
                case FIELD_ID.FERTIGUNGSINF:
                    value = extrupar.Infofolder;
                    break;
                case FIELD_ID.DARSTELLEN:
                    value = extrupar.Visugrad;
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    value = extrupar.Groove;
                    break;
                case FIELD_ID.KATEGORIE:
                    value = extrupar.Extrudecat;
                    break;

            }

            // Ids without a case return null.
            return value;
        }

        /// <summary>
        /// Liefert den Wert des Feldes welcher als String benötigt wird
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <returns></returns>
        protected string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {
            // Gives the display text for text-box and var-combo fields; ids without a case give
            // string.Empty.
            FIELD_ID? valueType = type as FIELD_ID?;

            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            IExtrupar extrupar = fields as IExtrupar;
            string value = string.Empty;

            switch (valueType.Value)
            {
                case FIELD_ID.FERTIGUNGSMASSE_MASS_X:
                    // Two-argument calls pass the numeric value together with its string companion
                    // (the S-prefixed property), and DataFieldConverter decides the text.
                    value = DataFieldConverter.ConvertToString(extrupar.SizeX, extrupar.SSizeX);
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_MASS_Y:
                    value = DataFieldConverter.ConvertToString(extrupar.SizeY, extrupar.SSizeY);
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_AUFMASS:
                    // Single-argument calls have only a number to format.
                    value = DataFieldConverter.ConvertToString(extrupar.Aufmass);
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_WANDDICKE:
                    value = DataFieldConverter.ConvertToString(extrupar.Wallstreng, extrupar.SWallstren);
                    break;
                case FIELD_ID.BEZUNGSPUNKT_MASS_X:
                    value = DataFieldConverter.ConvertToString(extrupar.RefX, extrupar.SRefX);
                    break;
                case FIELD_ID.BEZUNGSPUNKT_MASS_Y:
                    value = DataFieldConverter.ConvertToString(extrupar.RefY, extrupar.SRefY);
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    value = extrupar.OrderId;
                    break;
                case FIELD_ID.ARTIKELNUMMER:
                    value = extrupar.Artikelnr;
                    break;
                case FIELD_ID.KOSTEN:
                    value = DataFieldConverter.ConvertToString(extrupar.Cost, extrupar.SCost);
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    value = extrupar.SCfactor;
                    break;
                case FIELD_ID.VORGABEMASS_X:
                    value = DataFieldConverter.ConvertToString(extrupar.ContSize);
                    break;
                case FIELD_ID.VORGABEMASS_Y:
                    // Shows half of ContSize. For example, ContSize 40 gives 20 before formatting.
                    value = DataFieldConverter.ConvertToString(extrupar.ContSize * 0.5f);
                    break;
                case FIELD_ID.MATERIAL_MASERUNGSWINKEL:
                    value = extrupar.Mator;
                    break;
                case FIELD_ID.BESCHICHTUNG_MASERUNGSWINKEL:
                    value = extrupar.Surfor;
                    break;
                case FIELD_ID.LINEARE_TEILUNG:
                    value = extrupar.Gap;
                    break;
                case FIELD_ID.LAENGENGEWICHT:
                    value = extrupar.SlWeight;
                    break;
                case FIELD_ID.AUFMASS:
                    value = DataFieldConverter.ConvertToString(extrupar.Aufmass);
                    break;
                case FIELD_ID.DIMENSIONS_X:
                    // The dimension fields come from this view model, not the model, although an
                    // IExtrupar model is still required by the check above.
                    value = DataFieldConverter.ConvertToString(_dimensionX);
                    break;
                case FIELD_ID.DIMENSIONS_Y:
                    value = DataFieldConverter.ConvertToString(_dimensionY);
                    break;
                case FIELD_ID.DIMENSIONS_Z:
                    value = DataFieldConverter.ConvertToString(_dimensionZ);
                    break;
                case FIELD_ID.ANBIETER:
                    value = extrupar.Supplier;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Liefert den Wert des Feldes welcher als bool benötigt wird
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <returns></returns>
        protected bool GetCheckBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? valueType = type as FIELD_ID?;

            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            bool value = false;
            IExtrupar extrupar = fields as IExtrupar;

            // Switches on the nullable directly. Only EIGENFERTIGUNG is handled, and every other
            // id returns false.
            switch (valueType)
            {
                case FIELD_ID.EIGENFERTIGUNG:
                    value = extrupar.Eigenfertigung;
                    break;
            }

            return value;
        }

        /// <summary>
        /// Liefert die Länge des Strings im Feld
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <returns></returns>
        protected int GetStringLength<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? valueType = type as FIELD_ID?;
            // -1 is returned for ids without a case and for models that are not IExtrupar.
            int length = -1;

            // IKeyValuePairs models pass this check, but only the IExtrupar branch below sets a
            // length, so they always get -1.
            if ((valueType == null) || ((fields as IExtrupar == null) && (fields as IKeyValuePairs == null))) throw new NotSupportedException();

            if (fields as IExtrupar != null)
            {
                // Casts to the concrete Extrupar. An IExtrupar of another class becomes null here
                // and throws NullReferenceException on any id with a case.
                Extrupar extrupar = fields as Extrupar;
                switch (valueType)
                {
                    case FIELD_ID.BEZUNGSPUNKT_MASS_X:
                        // The length is the column size of the named model column; for example,
                        // MATERIAL asks for the size of the "MAT" column.
                        length = extrupar.GetFieldInfo("SSIZEX").ColumnSize;
                        break;
                    case FIELD_ID.BEZUNGSPUNKT_MASS_Y:
                        length = extrupar.GetFieldInfo("SSIZEY").ColumnSize;
                        break;
                    case FIELD_ID.MATERIAL_MASERUNGSWINKEL:
                        length = extrupar.GetFieldInfo("MATOR").ColumnSize;
                        break;
                    case FIELD_ID.BESCHICHTUNG_MASERUNGSWINKEL:
                        length = extrupar.GetFieldInfo("SURFOR").ColumnSize;
                        break;
                    case FIELD_ID.ARTIKELNUMMER:
                        length = extrupar.GetFieldInfo("ARTIKELNR").ColumnSize;
                        break;
                    case FIELD_ID.BESTELLNUMMER:
                        length = extrupar.GetFieldInfo("ORDERID").ColumnSize;
                        break;
                    case FIELD_ID.VORGABEMASS_X:
                        length = extrupar.GetFieldInfo("SREFX").ColumnSize;
                        break;
                    case FIELD_ID.VORGABEMASS_Y:
                        length = extrupar.GetFieldInfo("SREFY").ColumnSize;
                        break;
                    case FIELD_ID.KALKULATIONSFAKTOR:
                        length = extrupar.GetFieldInfo("SCFACTOR").ColumnSize;
                        break;
                    case FIELD_ID.KOSTEN:
                        length = extrupar.GetFieldInfo("SCOST").ColumnSize;
                        break;
                    case FIELD_ID.LAENGENGEWICHT:
                        length = extrupar.GetFieldInfo("SLWEIGHT").ColumnSize;
                        break;
                    case FIELD_ID.FERTIGUNGSMASSE_AUFMASS:
                        length = extrupar.GetFieldInfo("SLWEIGHT").ColumnSize;
                        break;
                    case FIELD_ID.FERTIGUNGSMASSE_MASS_X:
                        length = extrupar.GetFieldInfo("SREFX").ColumnSize;
                        break;
                    case FIELD_ID.FERTIGUNGSMASSE_MASS_Y:
                        length = extrupar.GetFieldInfo("SSIZEY").ColumnSize;
                        break;
                    case FIELD_ID.FERTIGUNGSMASSE_WANDDICKE:
                        length = extrupar.GetFieldInfo("SWALLSTREN").ColumnSize;
                        break;
                    case FIELD_ID.MATERIAL:
                        length = extrupar.GetFieldInfo("MAT").ColumnSize;
                        break;
                    case FIELD_ID.BESICHICHTUNG:
                        length = extrupar.GetFieldInfo("SURF").ColumnSize;
                        break;
                    case FIELD_ID.FARBPRINZIP:
                        length = extrupar.GetFieldInfo("RENDER").ColumnSize;
                        break;
                    case FIELD_ID.KATEGORIE:
                        length = extrupar.GetFieldInfo("EXTRUDECAT").ColumnSize;
                        break;
                    case FIELD_ID.NUTVERERBUNG:
                        length = extrupar.GetFieldInfo("GROOVE").ColumnSize;
                        break;
                }
            }

            return length;
        }

        /// <summary>
        /// Setzt den Wert des Feldes aus einem String
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="newValue">neuer Wert </param>
        protected void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {
            // Writes text input back to the model or to the view model's dimension fields. Ids
            // without a case are ignored.
            FIELD_ID? valueType = type as FIELD_ID?;

            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            IExtrupar extrupar = fields as IExtrupar;

            switch (valueType.Value)
            {
                case FIELD_ID.FERTIGUNGSMASSE_MASS_X:
                    // The converter parses the text and hands the parsed float and the string to
                    // their own setters, so both representations are written.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.SizeX = f, s => extrupar.SSizeX = s);
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_MASS_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.SizeY = f, s => extrupar.SSizeY = s);
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_AUFMASS:
                    // Only a float setter is given, so only the numeric Aufmass is stored.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.Aufmass = f);
                    break;
                case FIELD_ID.FERTIGUNGSMASSE_WANDDICKE:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.Wallstreng = f, s => extrupar.SWallstren = s);
                    break;
                case FIELD_ID.BEZUNGSPUNKT_MASS_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.RefX = f, s => extrupar.SRefX = s);
                    break;
                case FIELD_ID.BEZUNGSPUNKT_MASS_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.RefY = f, s => extrupar.SRefY = s);
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    // Text fields are stored as given, without parsing.
                    extrupar.OrderId = newValue;
                    break;
                case FIELD_ID.ARTIKELNUMMER:
                    extrupar.Artikelnr = newValue;
                    break;
                case FIELD_ID.KOSTEN:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.Cost = f, s => extrupar.SCost = s);
                    break;
                case FIELD_ID.KALKULATIONSFAKTOR:
                    extrupar.SCfactor = newValue;
                    break;
                case FIELD_ID.MATERIAL_MASERUNGSWINKEL:
                    extrupar.Mator = newValue;
                    break;
                case FIELD_ID.BESCHICHTUNG_MASERUNGSWINKEL:
                    extrupar.Surfor = newValue;
                    break;
                case FIELD_ID.LINEARE_TEILUNG:
                    extrupar.Gap = newValue;
                    break;
                case FIELD_ID.LAENGENGEWICHT:
                    extrupar.SlWeight = newValue;
                    break;
                case FIELD_ID.AUFMASS:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => extrupar.Aufmass = f);
                    break;
                case FIELD_ID.DIMENSIONS_X:
                    // The dimension fields update this view model only; the model is not touched.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => _dimensionX = f);
                    break;
                case FIELD_ID.DIMENSIONS_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => _dimensionY = f);
                    break;
                case FIELD_ID.DIMENSIONS_Z:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => _dimensionZ = f);
                    break;
                case FIELD_ID.ANBIETER:
                    extrupar.Supplier = newValue;
                    break;
                case FIELD_ID.MATERIAL:
                    // The model is updated before UpdateGeometrie, so the material lookup there
                    // reads the new name; the coating case works the same way.
                    extrupar.Mat = newValue;
                    UpdateGeometrie();
                    break;
                case FIELD_ID.BESICHICHTUNG:
                    extrupar.Surf = newValue;
                    UpdateGeometrie();
                    break;
                case FIELD_ID.FARBPRINZIP:
                    extrupar.Render = newValue;
                    break;
                case FIELD_ID.INFOFOLDER:
                    extrupar.Infofolder = newValue;
                    break;
                case FIELD_ID.KATEGORIE:
                    extrupar.Extrudecat = newValue;
                    break;

                // NUTVERERBUNG text is stored in Groove unchanged.
                case FIELD_ID.NUTVERERBUNG:
                    extrupar.Groove = newValue;
                    break;
            }
        }

        /// <summary>
        /// Setzt den Wert des Feldes aus einem DataListElement
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="newValue">neuer Wert </param>
        protected void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            // Handles list-based selections. Every handled id dereferences newValue, so a null
            // selection throws NullReferenceException for those ids, while other ids do nothing.
            FIELD_ID? valueType = type as FIELD_ID?;

            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            IExtrupar extrupar = fields as IExtrupar;

            switch (valueType.Value)
            {
                case FIELD_ID.FORMAT:
                    // Index 1 sets IsICT to true; any other index, such as 0, sets it to false.
                    extrupar.IsICT = (newValue.Index == 1);
                    break;
                case FIELD_ID.QUERSCHNITTS_GEOMETRIE:
                    extrupar.SectName = newValue.Key;
                    break;
                case FIELD_ID.DARSTELLEN:
                    // The empty entry added in FillGroupPropertyGeometrie has Index 0, so picking
                    // it stores Visugrad 0.
                    extrupar.Visugrad = newValue.Index;
                    break;
                case FIELD_ID.FERTIGUNGSINF:
                    extrupar.Infofolder = newValue.Key;
                    break;
            }
        }


        /// <summary>
        /// Setzt den Wert des Feldes aus einem bool
        /// </summary>
        /// <param name="fields">Model, auf das sich das Feld bezieht</param>
        /// <param name="type">ID zur Unterscheidung</param>
        /// <param name="newValue">neuer Wert </param>
        protected void SetCheckBoxValue<T>(imos.Data.IimosData fields, T type, bool newValue)
        {
            // Only EIGENFERTIGUNG is handled; other ids change nothing.
            FIELD_ID? valueType = type as FIELD_ID?;

            if ((valueType == null) || (fields as IExtrupar == null)) throw new NotSupportedException();

            IExtrupar extrupar = fields as IExtrupar;

            switch (valueType.Value)
            {
                case FIELD_ID.EIGENFERTIGUNG:
                    extrupar.Eigenfertigung = newValue;
                    // Re-layout is needed because self-manufacture decides whether material,
                    // coating, colour principle, allowance and commercial info are visible.
                    UpdateGeometrie();
                    break;
            }
        }

        /// <summary>
        /// Arranges the grid from the model's state. It needs every group field set by
        /// CreateProperies, and when _extrupar is set it needs the basic group to hold at least
        /// three items, which FillGroupPropertyGeometrie guarantees.
        /// </summary>
        private void UpdateGeometrie()
        {
            if (_extrupar != null)
            {
                // Self-made: show material and coating, choosing for each the plain combo or the
                // grain group.
                if (_extrupar.Eigenfertigung)
                {
                    if (!string.IsNullOrEmpty(_extrupar.Mat))
                    {
                        // Reads the material record named by Mat. A nonzero Grain selects the
                        // group with the grain angle; for example, Grain 0 keeps the plain combo
                        // in slot 1.
                        Material mat = new Material(_sqlConnect);
                        mat.Read(_extrupar.Mat);
                        _material.IsVisible = true;
                        if (mat.Grain != 0)
                        {
                            //Umschalten auf Property
                            _groupGeometrie.Properties.RemoveAt(1);
                            _materialPVM.IsVisible = true;
                            ((GroupPropertyViewModel)_materialPVM).IsExpanded = true;
                            _groupGeometrie.Properties.Insert(1, _materialPVM);
                        }
                        else
                        {
                            //Umschalten auf einfache Darstellung
                            _groupGeometrie.Properties.RemoveAt(1);
                            _material.IsVisible = true;
                            _groupGeometrie.Properties.Insert(1, _material);
                        }
                    }
                    else
                    {
                        //Umschalten auf einfache Darstellung
                        _groupGeometrie.Properties.RemoveAt(1);
                        _material.IsVisible = true;
                        _groupGeometrie.Properties.Insert(1, _material);
                    }

                    if (!string.IsNullOrEmpty(_extrupar.Surf))
                    {
                        // Same choice for slot 2, driven by the Grain of the surface record named
                        // by Surf.
                        Surface surf = new Surface(_sqlConnect);
                        surf.Read(_extrupar.Surf);
                        _beschichtung.IsVisible = true;
                        if (surf.Grain != 0)
                        {
                            //Umschalten auf Property
                            _groupGeometrie.Properties.RemoveAt(2);
                            _beschichtungPVM.IsVisible = true;
                            ((GroupPropertyViewModel)_beschichtungPVM).IsExpanded = true;
                            _groupGeometrie.Properties.Insert(2, _beschichtungPVM);
                        }
                        else
                        {
                            //Umschalten auf einfache Darstellung
                            _groupGeometrie.Properties.RemoveAt(2);
                            _beschichtung.IsVisible = true;
                            _groupGeometrie.Properties.Insert(2, _beschichtung);
                        }
                    }
                    else
                    {
                        //Umschalten auf einfache Darstellung
                        _groupGeometrie.Properties.RemoveAt(2);
                        _beschichtung.IsVisible = true;
                        _groupGeometrie.Properties.Insert(2, _beschichtung);
                    }

                    // Self-made sections hide the colour principle, the commercial group and the
                    // allowance.
                    _farbprinzip.IsVisible = false;
                    _groupStucklisteninfo.IsVisible = false;
                    _aufmass.IsVisible = false;
                }
                else
                {
                    // This branch leaves slots 1 and 2 as they are. Since it hides both
                    // alternatives, whichever item sits there is hidden.
                    _aufmass.IsVisible = true;
                    _material.IsVisible = false;
                    _beschichtung.IsVisible = false;
                    _materialPVM.IsVisible = false;
                    _beschichtungPVM.IsVisible = false;
                    _farbprinzip.IsVisible = true;
                    _groupStucklisteninfo.IsVisible = true;
                }
            }
        }
        #endregion

        public void SetProperty(string name)
        {
            // Needs bearbeitungVM_OnFavoritClick to have run at least once; until then
            // _bearbeitungVM is null and this call throws NullReferenceException.
            _bearbeitungVM.SetPropertyGrid(name);
        }

    }
}

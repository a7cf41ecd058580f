/*
 * Edits one Imosdoorsinfo record of five kinds (DOOR_TYPE) in a property grid: LoadData reads the
 * row into _door, CreateProperies builds the groups, and the overridden Get/Set value methods map
 * each FIELD_ID editor onto _door's columns. _door.Type decides which construction rows, connector
 * combos and single-door grids appear, and changing it through the AUSFUHRUNG combo rebuilds those
 * parts in place. Construction rows for every kind are built once per fill into
 * _konstruktionChoices and copied into the shared construction group on demand. SaveData and
 * SaveAs write _door first and, only when that returns a positive count, replace its single-door
 * rows and article XML.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using WPFFramework;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Enum für Einzelteil Falt und Schiebetüren (0= Schiebetür, 1= Falttür, 2= Faltschiebetür)
    /// </summary>
    public class EinzelteileFalt_SchiebetuerenPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// FieldId
        /// </summary>
        private enum FIELD_ID
        {
            /// <summary>
            /// These values are the keys passed as the generic argument to every Get/Set override
            /// below; each override casts it back with 'as FIELD_ID?' and throws
            /// NotSupportedException for any other type. Several keys share one column pair:
            /// UBERLAPPUNG and MITTELFUGE both use Ueberlappung, ERSTE_FRONTEBENE and EINRUCKUNG
            /// both use Einrueckung1, and VERBINDER_MITTE and VERBINDUNGSSITUATION both use
            /// Situname, so an edit through one of them shows up in the other.
            /// </summary>
            AUSFUHRUNG,
            BAUTEILINFO,
            LINEARE_TEILUNG,
            LINKE_LINEARE_TEILUNG,
            LINKE_TUR,
            RECHTE_LINEARE_TEILUNG,
            RECHTE_TUR,
            KONSTRUKTION,
            ANZAHL_LAUFREIHEN,
            TURREIHENFOLGE,
            UBERLAPPUNG,
            ANORDNUNG,
            FRONTABWICKLUNG_AKTIV,
            PLUS_BAUTEILSTARKE,
            ZWEITE_FRONTEBENE,
            ERSTE_FRONTEBENE,
            OBEN,
            BEZUG_SOCKELUNTERKANTE,
            LINKS,
            RECHTS,
            VERBINDER_OBEN,
            VERBINDER_UNTEN,
            VERBINDER_LINKS,
            VERBINDER_RECHTS,
            VERBINDER_MITTE,
            UNTEN,
            VERBINDUNGSSITUATION,
            MITTELFUGE,
            EINRUCKUNG,
            SCHLIESSEND,
            FRONTAUFTEILUNG,
            BLENDE_KONSTRUKTION,
            BLENDE_HOHE,
            BLENDE_UBERSTAND_LINKS,
            BLENDE_UBERSTAND_RECHTS,
            BLENDE_UBERSTAND_OBEN,
            BLENDE_EINRUCKUNG,
            BLENDE_PLUS_BAUTEILDICKE,
            BLENDE_BAUTEILAUSPRAGUNG,
            SPURWECHSEL_BEI_FOLGETUEREN,
            FUGE_ZU_FOLGETUEREN
        }

        /// <summary>
        /// Supplies the entry lists for every ComboBox through GetList; it is resolved once in the
        /// constructor and dereferenced without a null check by the fill methods, so those methods
        /// require the service to be registered.
        /// </summary>
        private IimosDataList _dataList = null;
        /// <summary>
        /// The single record all editors read and write. LoadData and GetMainDataBaseItem create it
        /// only when it is null, so one instance is reused for every later fill; each Get/Set
        /// override receives it as its fields argument, while getSchliessendType,
        /// setSchliessendType, updateSchiebturKonstruktion and the Blende visibility code read this
        /// field directly.
        /// </summary>
        protected Imosdoorsinfo _door = null;

        #region Property Groups, Elements

        private GroupPropertyViewModel _groupAuspragung = null;
        private GroupPropertyViewModel _groupKonstruktion = null;
        /// <summary>
        /// One row collection per TurType, built by FillGroupPropertyKonstruktion and copied into
        /// _groupKonstruktion by UpdateKonstruktion. The first entry of each collection is handled
        /// specially there; for the ROLLLADEN kinds it is the Schliessend combo, and
        /// FillPropertyGridsSingleDoors appends that kind's grids and spacers behind it.
        /// CreateDictionaries replaces the dictionary on every fill because Dictionary.Add throws
        /// on a key that is already present.
        /// </summary>
        private Dictionary<TurType, ObservableCollection<BasePropertyViewModel>> _konstruktionChoices = null;
        private NumVarTextBoxPropertyViewModel _einruckung = null;
        private NumVarTextBoxPropertyViewModel _zweiteFrontebene = null;
        private CheckBoxPropertyViewModel _plusBauteilstarke = null;
        private GroupPropertyViewModel _groupEinruckung = null;
        private GroupPropertyViewModel _groupVerbinder = null;
        /// <summary>
        /// _einzelturen holds the lin. Teilung editor, _doorSingleGrid and a spacer for
        /// TYPE_SCHIEBETUER and TYPE_FALTSCHIEBETUER; _einzelturenLinke is used for TYPE_FALTTUER
        /// and holds both the LINKE and RECHTE lin. Teilung editors with their grids. Each group is
        /// created once and then updated in place by FillPropertyGridsSingleDoors.
        /// </summary>
        private GroupPropertyViewModel _einzelturen = null;
        private GroupPropertyViewModel _einzelturenLinke = null;
        private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup = null;
        private FavoriteComboBoxPropertyViewModel _links = null;
        private FavoriteComboBoxPropertyViewModel _rechts = null;
        private FavoriteComboBoxPropertyViewModel _mitte = null;
        private FavoriteComboBoxPropertyViewModel _unten = null;
        private FavoriteComboBoxPropertyViewModel _oben = null;
        private FavoriteComboBoxPropertyViewModel _sit = null;

        private FavoriteComboBoxPropertyViewModel _blendeBauteil = null;
        private ComboBoxPropertyViewModel _cbAusfuehrung = null;
        private ComboBoxPropertyViewModel _cbKonstruktion = null;
        private ComboBoxPropertyViewModel _blendeKonstruktion = null;
        private ComboBoxPropertyViewModel _cbRolladenSchliessendV = null;
        private ComboBoxPropertyViewModel _cbRolladenSchliessendH = null;
        private ComboBoxPropertyViewModel _cbAnzahlLaufreihen = null;
        private ComboBoxPropertyViewModel _cbAnordnung = null;
        private NumVarTextBoxPropertyViewModel _blendehoehe = null;
        private NumVarTextBoxPropertyViewModel _blendelinks = null;
        private NumVarTextBoxPropertyViewModel _blenderechts = null;
        private NumVarTextBoxPropertyViewModel _blendeoben = null;
        private NumVarTextBoxPropertyViewModel _blendeeinruechung = null;
        private NumVarTextBoxPropertyViewModel _fugeZuFolgetueren = null;
        private CheckBoxPropertyViewModel _checkSpurwechselBeiFolgetueren = null;
        private CheckBoxPropertyViewModel _blendeplusstaerke = null;
        private ComboBoxPropertyViewModel _comboTurreihenfolge = null;
        private IimosFavoriteList _favouriteList = null;

        #endregion Property Groups, Elements

        #region Grids

        /// <summary>
        /// Single-door lists. _doorSingleGrid is filled with list index 0, _doorSingleGridLinks
        /// with 1 and _doorSingleGridRechts with 2; the four ROLLLADEN grids are recreated on every
        /// call to FillPropertyGridsSingleDoors and each carries the message type chosen from the
        /// Schliessend flags.
        /// </summary>
        private ImosDoorSingleListViewModel _doorSingleGrid = null;
        private ImosDoorSingleListViewModel _doorSingleGridLinks = null;
        private ImosDoorSingleListViewModel _doorSingleGridRechts = null;
        private ImosDoorSingleListViewModel _rolladenvertikaloben = null;
        private ImosDoorSingleListViewModel _rolladenvertikalunten = null;
        private ImosDoorSingleListViewModel _rolladenhorizontallinks = null;
        private ImosDoorSingleListViewModel _rolladenhorizontalrechts = null;
        private FavoriteEditableComboBoxPropertyViewModel _linDiv = null;
        private FavoriteEditableComboBoxPropertyViewModel _linDivLeft = null;
        private FavoriteEditableComboBoxPropertyViewModel _linDivRight = null;

        private FavoriteComboBoxPropertyViewModel _doorSingleGridFavorite = null;

        #endregion Grids

        /// <summary>
        /// True only while the AUSFUHRUNG combo is changing _door.Type to a different value.
        /// UpdateTurlayout() reads it to decide whether to empty the whole construction group or to
        /// keep its first row.
        /// </summary>
        private bool _changingDoorType = false;

        /// <summary>
        /// Enum Als Enum muss der Typ von KontraType übernommen werden
        /// </summary>
        private enum DOOR_TYPE
        {
            /// <summary>
            /// The numeric values match the integers stored in _door.Type; DoorType maps that
            /// integer to this enum and yields null for any value outside 0 to 4.
            /// </summary>
            TYPE_SCHIEBETUER = 0, /**< enum value TYPE_SCHIEBETUER. */
            TYPE_FALTTUER, /**< enum value TYPE_FALTTUER. */
            TYPE_FALTSCHIEBETUER, /**< enum value TYPE_FALTSCHIEBETUER. */
            TYPE_ROLLLADEN_VERTIKAL, /**< enum value TYPE_ROLLLADEN_VERTIKAL. */
            TYPE_ROLLLADEN_HORIZONTAL, /**< enum value TYPE_ROLLLADEN_HORIZONTAL. */
        }

        private enum TurType
        {
            /// <summary>
            /// Same member order as DOOR_TYPE; several methods produce a TurType with a plain cast
            /// of _door.Type, so the order of both enums has to stay identical.
            /// </summary>
            SCHIEBETUER, /**< enum value TYPE_SCHIEBETUER. */
            FALTTUER, /**< enum value TYPE_FALTTUER. */
            FALTSCHIEBETUER, /**< enum value TYPE_FALTSCHIEBETUER. */
            ROLLLADEN_VERTIKAL, /**< enum value TYPE_ROLLLADEN_VERTIKAL. */
            ROLLLADEN_HORIZONTAL, /**< enum value TYPE_ROLLLADEN_HORIZONTAL. */
        }

        /// <summary>
        /// When true, CreateProperies leaves out the single-door groups; the construction,
        /// connector and remaining groups are still built.
        /// </summary>
        public Boolean IsImport
        {
            get;
            set;
        }

        /// <summary>
        /// Liefert den Typ des Schiebtürelement als DOOR_TYPE
        /// </summary>
        private DOOR_TYPE? DoorType
        {
            get
            {
                // Stays null when there is no record or the stored integer is not a defined
                // member, e.g. Type = 7. Callers that use GetValueOrDefault() therefore treat such
                // a record as TYPE_SCHIEBETUER, since that member is 0.
                DOOR_TYPE? res = null;

                if (_door != null)
                {
                    int value = _door.Type;

                    if (Enum.IsDefined(typeof(DOOR_TYPE), value))
                        res = (DOOR_TYPE)Enum.ToObject(typeof(DOOR_TYPE), value);
                }

                return res;
            }
        }

        private static bool GetUseTuerLinks(IImosdoorsinfo door)
        {
            var res = false;

            // Any non-zero UseTuerLinks counts as set, so a stored 2 reads as true. The flag is
            // read only when imosLogging.CheckBool accepts the door != null test; otherwise the
            // default false is returned.
            if (imosLogging.CheckBool(door != null,
                                        CoderE.IMPORT_FILE, SeverityE.ERROR_R,
                                        "EinzelteileFalt_SchiebetuerenPropertyGridViewModel.GetUseTuerLinks(IImosdoorsinfo): door == null"))
                res = door.UseTuerLinks != 0;

            return res;
        }

        private static void SetUseTuerLinks(IImosdoorsinfo door, Boolean value)
        {
            // Stores the flag as 1 or 0; nothing is written when imosLogging.CheckBool rejects the
            // door != null test. The UseTuerRechts pair below follows the same pattern.
            if (imosLogging.CheckBool(door != null,
                                        CoderE.IMPORT_FILE, SeverityE.ERROR_R,
                                        "EinzelteileFalt_SchiebetuerenPropertyGridViewModel.SetUseTuerLinks(IImosdoorsinfo, bool): door == null"))
                door.UseTuerLinks = (value) ? 1 : 0;
        }

        private static bool GetUseTuerRechts(IImosdoorsinfo door)
        {
            var res = false;

            if (imosLogging.CheckBool(door != null,
                            CoderE.IMPORT_FILE, SeverityE.ERROR_R,
                            "EinzelteileFalt_SchiebetuerenPropertyGridViewModel.GetUseTuerRechts(IImosdoorsinfo): door == null"))
                res = door.UseTuerRechts != 0;

            return res;
        }

        private static void SetUseTuerRechts(IImosdoorsinfo door, Boolean value)
        {
            if (imosLogging.CheckBool(door != null,
                            CoderE.IMPORT_FILE, SeverityE.ERROR_R,
                            "EinzelteileFalt_SchiebetuerenPropertyGridViewModel.SetUseTuerRechts(IImosdoorsinfo, bool): door == null"))
                door.UseTuerRechts = (value) ? 1 : 0;
        }


        public EinzelteileFalt_SchiebetuerenPropertyGridViewModel()
        {
            // TryResolve may leave either field null when no service is registered; _dataList is
            // dereferenced by the fill methods and _favouriteList by the instance DeleteData.
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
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
        /// Lädt Daten von der Datenbank
        /// </summary>
        /// <param name="Name">Name gibt an welche Daten gelesen werden soll</param>
        public virtual void LoadData(string Name)
        {
            // instance object if required
            if (null == _door)
                _door = new Imosdoorsinfo(_sqlConnect);

            // restore data from database
            _door.Read(Name);

            // cleanup
            if (!GetUseTuerLinks(_door))
                _door.FrontauftRechts = string.Empty;

            // Together with the check above, this keeps each side's lin. Teilung text paired with
            // its flag after reading: FrontauftRechts survives only while UseTuerLinks is set and
            // FrontauftLinks only while UseTuerRechts is set, the same pairing SetStringValue
            // establishes when the LINKE or RECHTE lin. Teilung is edited.
            if (!GetUseTuerRechts(_door))
                _door.FrontauftLinks = string.Empty;
        }

        /// <summary>
        /// Counts the zones of a linear-division text through the imos API. The result is 0 for
        /// null or whitespace text, when no API is registered, or when a '#' name has no
        /// descriptor; every call, including those, writes an information log entry with the text
        /// and the result.
        /// </summary>
        private static uint GetNumberOfLindivZones(string lindivText)
        {
            uint res = 0;
            IimosAPIInterface imosApi;

            if (!string.IsNullOrWhiteSpace(lindivText)
                && ServiceLocator.TryResolve(out imosApi))
            {
                // A text that starts with '#' is counted only if a descriptor exists for the name
                // with all leading '#' characters removed by TrimStart, e.g. '##XY' is checked as
                // 'XY'; a text without '#' goes straight to the API, and a missing ISQLConnect
                // service leaves the count at 0 for '#' names.
                ISQLConnect sqlConnect;

                // Get number of single doors defined by function layout description:
                // First check if lindiv description is fabric defined, e.g. "#ABC"
                if (!lindivText.StartsWith("#")
                    || (ServiceLocator.TryResolve(out sqlConnect)
                    && imos.Data.Model.Descriptor.Descriptor.HasDescriptor(sqlConnect, lindivText.TrimStart('#'))))
                    res = imosApi.GetNumberOfLindivZones(lindivText);
            }

            imosLogging.Log(CoderE.IMPORT_FILE, SeverityE.INFORMATION,
                string.Format("EinzelteileFalt_SchiebetuerenPropertyGridViewModel.GetNumberOfLindivZones(string): lindivText = {0} --> res = {1}",
                            lindivText.ToStringWithQuotationMarks(), res));

            return res;
        }

        /// <summary>
        /// Number of rows _doorSingleGrid should hold, derived from the zone count of
        /// Frontaufteilung and the door kind. UpdateTurlayout(string, Imosdoorsinfo) passes it to
        /// UpdateSingleDoorsList when the division or the number of running rows changes.
        /// </summary>
        protected uint GetRequiredNumberOfSingleDoors()
        {
            uint res = 0;

            if (_door != null)
            {
                var lindiv = GetNumberOfLindivZones(_door.Frontaufteilung);

                // A null DoorType falls into the TYPE_SCHIEBETUER case through GetValueOrDefault,
                // so a record with an undefined Type is counted like that kind.
                switch (DoorType.GetValueOrDefault())
                {
                    // Falttür & Schiebetür
                    case DOOR_TYPE.TYPE_FALTTUER:
                    case DOOR_TYPE.TYPE_SCHIEBETUER:
                        // With one running row the zones are halved and rounded up, otherwise each
                        // zone gets one door: 5 zones give ceil(2.5) = 3 doors with AnzLaufreihen
                        // 1 and 5 doors with AnzLaufreihen 2. For TYPE_FALTSCHIEBETUER the same 5
                        // zones give 10 doors, and the ROLLLADEN kinds need none here.
                        res = (_door.AnzLaufreihen == 1) ? (uint)Math.Ceiling((lindiv / 2.0f))
                                                                                : lindiv;
                        break;
                    // Faltschiebetür
                    case DOOR_TYPE.TYPE_FALTSCHIEBETUER:
                        res = lindiv * 2;
                        break;
                    // Rollladen (beide Seiten)
                    case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                    case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                        res = 0;
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Row count for _doorSingleGridLinks. For the ROLLLADEN kinds it is 1 when UseTuerLinks is
        /// set and 0 otherwise; every other kind, including an undefined Type, takes twice the zone
        /// count of FrontauftRechts, e.g. 3 zones give 6 rows. UpdateLinkeTurLayout calls it only
        /// while UseTuerLinks is set and uses 0 otherwise.
        /// </summary>
        protected uint GetRequiredNumberOfSingleDoorsLeft()
        {
            uint res = 0;

            if (_door != null)
            {
                switch (DoorType.GetValueOrDefault())
                {
                    // Rollladen (beide Seiten)
                    case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                    case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                        if (GetUseTuerLinks(_door))
                            res = 1;
                        break;
                    // Schiebetür, Falttür & Faltschiebetür
                    default:
                        res = GetNumberOfLindivZones(_door.FrontauftRechts) * 2;
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Mirror of the left count for _doorSingleGridRechts: the flag is UseTuerRechts and the
        /// division text is FrontauftLinks, so 4 zones there give 8 rows for the non-ROLLLADEN
        /// kinds.
        /// </summary>
        protected uint GetRequiredNumberOfSingleDoorsRight()
        {
            uint res = 0;

            if (_door != null)
            {
                switch (DoorType.GetValueOrDefault())
                {
                    // Rollladen (beide Seiten)
                    case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                    case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                        if (GetUseTuerRechts(_door))
                            res = 1;
                        break;
                    // Schiebetür, Falttür & Faltschiebetür
                    default:
                        res = GetNumberOfLindivZones(_door.FrontauftLinks) * 2;
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Creates an empty record through ReadEmptyFields when nothing has been loaded yet, so
        /// callers get a usable object before FillPropertyGrid; once _door exists it is returned
        /// unchanged, including after LoadData.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (null == _door)
            {
                _door = new Imosdoorsinfo(_sqlConnect);
                _door.ReadEmptyFields();
            }

            return _door;
        }

        /// <summary>
        /// Fill order matters: LoadData runs first because every later step reads _door,
        /// CreateDictionaries must precede CreateProperies because FillGroupPropertyKonstruktion
        /// adds each TurType key with Dictionary.Add, and Name is copied from the record before
        /// CreateProperies so the single-door grids are filled under the loaded name.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;

            LoadData(name);
            CreateDictionaries();

            if (_door != null)
            {
                Name = _door.Name;
            }

            // restore (delete lost) single doors from import
            if (_einzelturen != null)
            {
                // The single-door groups are fields created once and reused across fills, so their
                // changed flags from the previous record are reset here before the new grids are
                // put into them.
                _einzelturen.DataChanged = false;
                _einzelturen.IsChanged = false;
            }

            // restore (delete lost) single doors from import
            if (_einzelturenLinke != null)
            {
                _einzelturenLinke.DataChanged = false;
                _einzelturenLinke.IsChanged = false;
            }


            CreateProperies();
        }

        /// <summary>
        /// Replaces the per-type row dictionary; FillGroupPropertyKonstruktion would otherwise
        /// throw on a second fill because the TurType keys already exist.
        /// </summary>
        public void CreateDictionaries()
        {
            _konstruktionChoices = new Dictionary<TurType, ObservableCollection<BasePropertyViewModel>>();
        }


        /// <summary>
        /// Builds the top-level groups in a fixed order: Grundeinstellungen at index 0 and
        /// Konstruktion at index 1, then the single-door groups, which UpdateTurlayout() later
        /// reinserts starting at index 2, then connectors, the optional article XML and
        /// AddDbUsedByGroup. The Blende visibility lines rely on FillGroupPropertyKonstruktion
        /// having created the Blende editors, and UpdateKonstruktion relies on _konstruktionChoices
        /// being filled. Properties is replaced only when _door is non-null.
        /// </summary>
        public void CreateProperies()
        {
            // Create a new PropertyList, that will displayed in the property grid
            var list = new ObservableCollection<BasePropertyViewModel>();

            if (_door != null)
            {
                /////////////////////
                // #0 Property Group

                // Fill PropertyGrid (all Properties)
                var groupAux = FillGroupPropertyAuspragung();
                groupAux.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
                list.Add(groupAux);

                /////////////////////
                // #1 Property Group

                _groupKonstruktion = FillGroupPropertyKonstruktion();
                _groupKonstruktion.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
                list.Add(_groupKonstruktion);

                /////////////////////
                // #2 Property Group

                TurType myType;
                // Cast directly from the stored integer, relying on TurType having the same member
                // order as DOOR_TYPE.
                myType = (TurType)_door.Type;

                if (!IsImport)
                {
                    foreach (var element in FillPropertyGridsSingleDoors())
                    {
                        element.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPDISTANCE_16);
                        list.Add(element);
                    }
                }

                ////////////////////////
                //// #6 Property Group

                 _groupVerbinder = FillGroupPropertyVerbinder();
                _groupVerbinder.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                list.Add(_groupVerbinder);

                ((BasePropertyViewModel)_blendeBauteil).IsVisible = (_door.KontraArt == 2);
                // The Blende editors are visible only when KontraArt is 2; the same rule is
                // repeated in SetComboBoxValue for KONSTRUKTION and in UpdateKonstruktion for
                // TYPE_SCHIEBETUER, so a change to it has to be made in all three places.
                _blendeKonstruktion.IsVisible = (_door.KontraArt == 2);
                ((BasePropertyViewModel)_blendehoehe).IsVisible = (_door.KontraArt == 2);
                ((BasePropertyViewModel)_blendelinks).IsVisible = (_door.KontraArt == 2);
                ((BasePropertyViewModel)_blenderechts).IsVisible = (_door.KontraArt == 2);
                ((BasePropertyViewModel)_blendeoben).IsVisible = (_door.KontraArt == 2);
                ((BasePropertyViewModel)_blendeeinruechung).IsVisible = (_door.KontraArt == 2);
                _blendeplusstaerke.IsVisible = (_door.KontraArt == 2);
                // The article XML group is added only when the dongle reports this feature;
                // SaveData and SaveAs save article XML only while _articleXmlGroup is non-null.
                var dongleFeature = HardlockFeatureId.TEURE_WBR_IN_EINZELTURELEMENTE_NUTZEN;
                if (DongleHelperClass.FeatureIdExistsEx(dongleFeature, HardLockCheckFags.TOTAL))
                {
                    _articleXmlGroup = FillGroupProperty_ArticleXml();
                    list.Add(_articleXmlGroup);
                }
                AddDbUsedByGroup(list, _door);
                //-----------------------------------------------------------------------------------------

                // calculate abstands separately
                updateAbstaende(myType);
                // UpdateKonstruktion rebuilds _groupKonstruktion from _konstruktionChoices for the
                // current type, so it has to run after FillPropertyGridsSingleDoors, which copies
                // any ROLLLADEN grids and spacers into that collection first.
                UpdateKonstruktion(myType);

                DestroyProperties();

                Properties = list;
                OnPropertyChanged(() => Properties);
                OnPropertyChanged(() => PropertyGridVisible);
            }

        }

        /// <summary>
        /// Replaces the grid referenced by res with a new one created on the shared SQL connection;
        /// kmsVisible is true for the door lists and false for the ROLLLADEN lists, and iType
        /// carries the message type. Every new grid is wired to _doorSingleGrid_OnFavoriteClick.
        /// </summary>
        private void NewImosDoorSingleListViewModel(ref ImosDoorSingleListViewModel res, bool kmsVisible, int iType)
        {
            if (res != null && _doorSingleGrid != null)
            {
                _doorSingleGrid.OnFavoriteClick -= _doorSingleGrid_OnFavoriteClick;
            }

            res = new ImosDoorSingleListViewModel(_sqlConnect, kmsVisible, iType);
            res.OnFavoriteClick += _doorSingleGrid_OnFavoriteClick;
        }

        /// <summary>
        /// Builds or refreshes the single-door parts for the current DoorType and returns the
        /// top-level groups to show: one group for TYPE_SCHIEBETUER and TYPE_FALTSCHIEBETUER, one
        /// for TYPE_FALTTUER, and none for the ROLLLADEN kinds, whose grids go into
        /// _groupKonstruktion instead. A null DoorType is handled as TYPE_SCHIEBETUER through
        /// GetValueOrDefault.
        /// </summary>
        private GroupPropertyViewModel[] FillPropertyGridsSingleDoors()
        {
            var blah = new List<GroupPropertyViewModel>();

            // Disposing first leaves all four ROLLLADEN grid fields null, so the '== null' checks
            // below create new grids on every call and their message types are recalculated from
            // the current Schliessend flags.
            DisposeRolladenVMs();

            // Einzeltüren (für mehrflügelige Falttüren und Schiebetüren)
            switch (DoorType.GetValueOrDefault())
            {
                case DOOR_TYPE.TYPE_SCHIEBETUER:
                case DOOR_TYPE.TYPE_FALTSCHIEBETUER:
                    // Initialize
                    if (_einzelturen == null)
                    {
                        _einzelturen = new GroupPropertyViewModel();
                        _einzelturen.Label = Translate(9561, "Einzeltüren");
                        _einzelturen.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_EINZELTUEREN);
                        IgnoreDestroyProperties.Add(_einzelturen);
                    }

                    // Update
                    if (_door != null)
                    {
                        // The lin. Teilung editor is created once and kept in _linDiv; the
                        // Contains check keeps it from being added twice when the group is
                        // refreshed.
                        var myLindivEdit = _linDiv ?? (_linDiv = CreateFavoriteVarEditableComboBox(9123, "lin. Teilung", FIELD_ID.FRONTAUFTEILUNG, _door,
                                                                            FavoriteListType.LINEAR_DIVISION, true));

                        if (!_einzelturen.Properties.Contains(myLindivEdit))
                            _einzelturen.Properties.Add(_linDiv);

                        // The position of the current grid is taken before it is replaced, so the
                        // new grid can go into the same slot; -1 means there is no grid yet, and
                        // the grid plus a spacer tagged 0 are appended.
                        var ix = (null != _doorSingleGrid) ? _einzelturen.Properties.IndexOf(_doorSingleGrid) : -1;

                        NewImosDoorSingleListViewModel(ref _doorSingleGrid, true, 0);
                        _doorSingleGrid.FillGrid(Name, 0);

                        if (-1 == ix)
                        {
                            _einzelturen.Properties.Add(_doorSingleGrid);
                            _einzelturen.Properties.Add(new EmptyPropertyViewModel() { Tag = 0 });
                        }
                        else if (_einzelturen.Properties[ix] != _doorSingleGrid)
                        {
                            // NewImosDoorSingleListViewModel creates a new instance on every call,
                            // so on a refresh this branch runs: the previous grid is disposed and
                            // the new one takes its slot, leaving the spacer after it in place.
                            _einzelturen.Properties[ix].Dispose();
                            _einzelturen.Properties[ix] = _doorSingleGrid;
                        }

                        blah.Add(_einzelturen);
                    }
                    break;

                case DOOR_TYPE.TYPE_FALTTUER:
                    // Initialize
                    if (_einzelturenLinke == null)
                    {
                        _einzelturenLinke = new GroupPropertyViewModel();
                        _einzelturenLinke.Label = Translate(9561, "Einzeltüren");
                        _einzelturenLinke.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_EINZELTUEREN);
                        IgnoreDestroyProperties.Add(_einzelturenLinke);
                    }

                    // Update
                    if (_door != null)
                    {
                        var lindivEdit = _linDivLeft ?? (_linDivLeft = CreateFavoriteVarEditableComboBox(9123, "lin. Teilung", FIELD_ID.LINKE_LINEARE_TEILUNG, _door,
                                                                FavoriteListType.LINEAR_DIVISION, true));

                        if (!_einzelturenLinke.Properties.Contains(lindivEdit))
                            _einzelturenLinke.Properties.Add(lindivEdit);

                        var ix = (null != _doorSingleGridLinks) ? _einzelturenLinke.Properties.IndexOf(_doorSingleGridLinks) : -1;

                        NewImosDoorSingleListViewModel(ref _doorSingleGridLinks, true, 0);

                        // With UseTuerLinks set the left list is filled under list index 1;
                        // otherwise the three-argument FillGrid overload is used with 0. The right
                        // list below does the same with index 2 and UseTuerRechts.
                        if (GetUseTuerLinks(_door))
                            _doorSingleGridLinks.FillGrid(Name, 1);
                        else
                            _doorSingleGridLinks.FillGrid(Name, 1, 0);

                        if (-1 == ix)
                        {
                            // A new left grid is inserted directly after its lin. Teilung editor,
                            // followed by a spacer tagged 1, so the left block stays ahead of the
                            // right editor added below; the right grid is placed the same way
                            // after its own editor with a spacer tagged 2.
                            ix = _einzelturenLinke.Properties.IndexOf(lindivEdit);
                            _einzelturenLinke.Properties.Insert(++ix, _doorSingleGridLinks);
                            _einzelturenLinke.Properties.Insert(++ix, new EmptyPropertyViewModel() { Tag = 1 });
                        }
                        else if (_einzelturenLinke.Properties[ix] != _doorSingleGridLinks)
                        {
                            _einzelturenLinke.Properties[ix].Dispose();
                            _einzelturenLinke.Properties[ix] = _doorSingleGridLinks;
                        }

                        var rightLinEdit = _linDivRight ?? (_linDivRight = CreateFavoriteVarEditableComboBox(9123, "lin. Teilung", FIELD_ID.RECHTE_LINEARE_TEILUNG, _door,
                                                                FavoriteListType.LINEAR_DIVISION, true));

                        if (!_einzelturenLinke.Properties.Contains(rightLinEdit))
                            _einzelturenLinke.Properties.Add(rightLinEdit);

                        ix = (null != _doorSingleGridLinks) ? _einzelturenLinke.Properties.IndexOf(_doorSingleGridRechts) : -1;

                        NewImosDoorSingleListViewModel(ref _doorSingleGridRechts, true, 0);

                        if (GetUseTuerRechts(_door))
                            _doorSingleGridRechts.FillGrid(Name, 2);
                        else
                            _doorSingleGridRechts.FillGrid(Name, 2, 0);

                        if (-1 == ix)
                        {
                            ix = _einzelturenLinke.Properties.IndexOf(rightLinEdit);
                            _einzelturenLinke.Properties.Insert(++ix, _doorSingleGridRechts);
                            _einzelturenLinke.Properties.Insert(++ix, new EmptyPropertyViewModel() { Tag = 2 });
                        }
                        else if (_einzelturenLinke.Properties[ix] != _doorSingleGridRechts)
                        {
                            _einzelturenLinke.Properties[ix].Dispose();
                            _einzelturenLinke.Properties[ix] = _doorSingleGridRechts;
                        }

                        blah.Add(_einzelturenLinke);
                    }
                    break;

                case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                    // Calculation messagetype for each grid
                    BitVector32 bitvector;
                    int[] messagetypes;
                    // bitvector[2] tests the UseTuerLinks flag and bitvector[1] the UseTuerRechts
                    // flag (see getSchliessendType). The message types are {1, 2, 3, 4} when both
                    // are set and {2, 1, 4, 3} otherwise; vertical shutters use entries 2 and 3,
                    // horizontal ones entries 0 and 1.
                    getSchliessendTypeBitsAndMessageTypes(out bitvector, out messagetypes);

                    if (DoorType == DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL)
                    {
                        // Example: vertical with only UseTuerLinks set (Schliessend 2) creates
                        // just this upper grid, with messagetypes[2] = 4; with both flags (3) the
                        // upper grid gets 3 and the lower grid 4. The spacer after each grid
                        // carries the same number as its Tag, which UpdateKonstruktion uses to
                        // filter rows.
                        if (bitvector[2])
                        {
                            if (_rolladenvertikaloben == null)
                            {
                                NewImosDoorSingleListViewModel(ref _rolladenvertikaloben, false, messagetypes[2]);
                            }
                            _rolladenvertikaloben.FillGrid(Name, 1, 1);

                            if (!_groupKonstruktion.Properties.Contains(_rolladenvertikaloben))
                            {
                                _groupKonstruktion.Properties.Add(_rolladenvertikaloben);
                                _groupKonstruktion.Properties.Add(new EmptyPropertyViewModel() { Tag = messagetypes[2] });
                            }
                        }

                        if (bitvector[1])
                        {
                            if (_rolladenvertikalunten == null)
                            {
                                NewImosDoorSingleListViewModel(ref _rolladenvertikalunten, false, messagetypes[3]);
                            }
                            _rolladenvertikalunten.FillGrid(Name, 2, 1);

                            if (!_groupKonstruktion.Properties.Contains(_rolladenvertikalunten))
                            {
                                _groupKonstruktion.Properties.Add(_rolladenvertikalunten);
                                _groupKonstruktion.Properties.Add(new EmptyPropertyViewModel() { Tag = messagetypes[3] });
                            }
                        }

                        if (_konstruktionChoices != null && _konstruktionChoices.ContainsKey(TurType.ROLLLADEN_VERTIKAL))
                        {
                            // Only the closing combo is kept; the current grids and spacers are
                            // collected again below.
                            while (_konstruktionChoices[TurType.ROLLLADEN_VERTIKAL].Count > 1)
                                _konstruktionChoices[TurType.ROLLLADEN_VERTIKAL].RemoveAt(1);

                            foreach (var item in _groupKonstruktion.Properties)
                            {
                                // A spacer is skipped when the last collected row is already a
                                // spacer, so runs of consecutive spacers collapse into one; items
                                // taken over are also registered in IgnoreDestroyProperties like
                                // the other per-type rows.
                                if (item is EmptyPropertyViewModel && _konstruktionChoices[TurType.ROLLLADEN_VERTIKAL].LastOrDefault() is EmptyPropertyViewModel)
                                    continue;

                                if (!_konstruktionChoices[TurType.ROLLLADEN_VERTIKAL].Contains(item))
                                {
                                    _konstruktionChoices[TurType.ROLLLADEN_VERTIKAL].Add(item);
                                    IgnoreDestroyProperties.Add(item);
                                }
                            }
                        }
                    }
                    else if (DoorType == DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL)
                    {
                        // Horizontal shutters map UseTuerLinks to the left grid with
                        // messagetypes[0] and UseTuerRechts to the right grid with
                        // messagetypes[1]: Schliessend 1 gives only a right grid with type 1,
                        // Schliessend 3 gives left 1 and right 2.
                        if (bitvector[2])
                        {
                            if (_rolladenhorizontallinks == null)
                            {
                                NewImosDoorSingleListViewModel(ref _rolladenhorizontallinks, false, messagetypes[0]);
                            }
                            _rolladenhorizontallinks.FillGrid(Name, 1, 1);

                            if (!_groupKonstruktion.Properties.Contains(_rolladenhorizontallinks))
                            {
                                _groupKonstruktion.Properties.Add(_rolladenhorizontallinks);
                                _groupKonstruktion.Properties.Add(new EmptyPropertyViewModel() { Tag = messagetypes[0] });
                            }
                        }

                        if (bitvector[1])
                        {
                            if (_rolladenhorizontalrechts == null)
                            {
                                NewImosDoorSingleListViewModel(ref _rolladenhorizontalrechts, false, messagetypes[1]);
                            }
                            _rolladenhorizontalrechts.FillGrid(Name, 2, 1);

                            if (!_groupKonstruktion.Properties.Contains(_rolladenhorizontalrechts))
                            {
                                _groupKonstruktion.Properties.Add(_rolladenhorizontalrechts);
                                _groupKonstruktion.Properties.Add(new EmptyPropertyViewModel() { Tag = messagetypes[1] });
                            }
                        }

                        if (_konstruktionChoices != null && _konstruktionChoices.ContainsKey(TurType.ROLLLADEN_HORIZONTAL))
                        {
                            // Same collection step as for the vertical kind: keep only the
                            // Schliessend combo, then take over the current rows of
                            // _groupKonstruktion without doubled spacers.
                            while (_konstruktionChoices[TurType.ROLLLADEN_HORIZONTAL].Count > 1)
                                _konstruktionChoices[TurType.ROLLLADEN_HORIZONTAL].RemoveAt(1);

                            foreach (var item in _groupKonstruktion.Properties)
                            {
                                if (item is EmptyPropertyViewModel && _konstruktionChoices[TurType.ROLLLADEN_HORIZONTAL].LastOrDefault() is EmptyPropertyViewModel)
                                    continue;

                                if (!_konstruktionChoices[TurType.ROLLLADEN_HORIZONTAL].Contains(item))
                                {
                                    _konstruktionChoices[TurType.ROLLLADEN_HORIZONTAL].Add(item);
                                    IgnoreDestroyProperties.Add(item);
                                }
                            }
                        }
                    }

                    break;
            }

            return blah.ToArray();
        }

        /// <summary>
        /// Disposes each ROLLLADEN grid that exists and clears its field. UpdateTurlayout() removes
        /// the rows behind the first entry of _groupKonstruktion before it calls
        /// FillPropertyGridsSingleDoors, so the disposed grids are no longer in that group after a
        /// rebuild.
        /// </summary>
        private void DisposeRolladenVMs()
        {
            if (_rolladenhorizontallinks != null)
            {
                _rolladenhorizontallinks.Dispose();
                _rolladenhorizontallinks = null;
            }

            if (_rolladenhorizontalrechts != null)
            {
                _rolladenhorizontalrechts.Dispose();
                _rolladenhorizontalrechts = null;
            }

            if (_rolladenvertikaloben != null)
            {
                _rolladenvertikaloben.Dispose();
                _rolladenvertikaloben = null;
            }

            if (_rolladenvertikalunten != null)
            {
                _rolladenvertikalunten.Dispose();
                _rolladenvertikalunten = null;
            }
        }

        /// <summary>
        /// Handler for favorite buttons inside the single-door grids. The sender is kept in
        /// _doorSingleGridFavorite and, when a message broker exists, a NavigateItemMessage with
        /// NewOne set is sent for it; only GLAZING_BEAD and DOOR_TYPE favorites produce a message,
        /// other favorite types send nothing.
        /// </summary>
        void _doorSingleGrid_OnFavoriteClick(object sender, EventArgs e)
        {
            _doorSingleGridFavorite = sender as FavoriteComboBoxPropertyViewModel;

            if (_messageBroker != null && _doorSingleGridFavorite != null)
            {
                NavigateItemMessage myMessageHistoryTree = null;

                var mySelectedValue = string.Empty;

                // With no selection the message is sent with an empty FolderItem.
                if (_doorSingleGridFavorite.SelectedItem != null)
                {
                    mySelectedValue = _doorSingleGridFavorite.SelectedItem.Name;
                }

                switch (_doorSingleGridFavorite.FavoriteType)
                {
                    case FavoriteListType.GLAZING_BEAD:
                        myMessageHistoryTree = new NavigateItemMessage()
                        {
                            HistoryTreeCallbackHandler = _doorSingleGridFavorite,
                            CurrentType = SelectedObjItemType.GLAZINGBEAD,
                            FieldId = _doorSingleGridFavorite.FieldId,
                            FolderItem = mySelectedValue
                        };
                        break;

                    case FavoriteListType.DOOR_TYPE:
                        myMessageHistoryTree = new NavigateItemMessage()
                        {
                            HistoryTreeCallbackHandler = _doorSingleGridFavorite,
                            CurrentType = SelectedObjItemType.DOOR,
                            FieldId = _doorSingleGridFavorite.FieldId,
                            FolderItem = mySelectedValue
                        };
                        break;
                }

                if (myMessageHistoryTree != null)
                {
                    myMessageHistoryTree.NewOne = true;
                    _messageBroker.TryReceive<INavigateItemMessage>(myMessageHistoryTree);
                }
            }
        }

        /// <summary>
        /// Builds a standalone Einrückung group with the Blende indent editor and its
        /// plus-thickness checkbox; the Blende rows used by CreateProperies come from
        /// FillGroupPropertySchiebetuerKonstruktion instead.
        /// </summary>
        private GroupPropertyViewModel FillPropertyGridBlendeEinruckung()
        {
            GroupPropertyViewModel res = new GroupPropertyViewModel();

            res.Label = Translate(9051, "Einrückung");
            res.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            if (_door != null)
            {
                res.Properties.Add(CreateNumVarTextBox(9051, "Einrückung", FIELD_ID.BLENDE_EINRUCKUNG, _door));
                res.Properties.Add(CreateCheckBox(5549, "plus Bauteilstärke", FIELD_ID.BLENDE_PLUS_BAUTEILDICKE, _door));
            }

            return res;
        }

        /// <summary>
        /// Builds a distances group with left, right and top editors using CONV_TYPE.NEGFLOAT, plus
        /// a nested group from FillGroupPropertyUnten for the bottom distance and its reference
        /// checkbox.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyAbstande()
        {
            GroupPropertyViewModel res = new GroupPropertyViewModel();

            res.Label = Translate(10339, "Abstaende");
            res.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_GEOMETRIE);

            if (_door != null)
            {
                res.Properties.Add(CreateNumVarTextBox(753, "links", FIELD_ID.LINKS, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Properties.Add(CreateNumVarTextBox(754, "rechts", FIELD_ID.RECHTS, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Properties.Add(CreateNumVarTextBox(751, "oben", FIELD_ID.OBEN, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));

                res.Properties.Add(FillGroupPropertyUnten());
            }

            return res;
        }

        private GroupPropertyViewModel FillGroupPropertyUnten()
        {
            GroupPropertyViewModel res = new GroupPropertyViewModel();

            res.Label = Translate(752, "unten");
            res.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_GEOMETRIE);

            if (_door != null)
            {
                res.Properties.Add(CreateNumVarTextBox(752, "unten", FIELD_ID.UNTEN, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Properties.Add(CreateCheckBox(10724, "Bezug - Sockelunterkante", FIELD_ID.BEZUG_SOCKELUNTERKANTE, _door));
            }

            return res;
        }

        /// <summary>
        /// Erstellt den Dialog "Kontras"
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            // Builds the construction group and prepares the rows for every kind at once. The
            // Schiebetür collection has to be built first: the Falttür and Faltschiebetür
            // collections reuse the _plusBauteilstarke checkbox it creates. Falttür and
            // Faltschiebetür get two separate collections from two calls, and each call replaces
            // _cbKonstruktion. Every prepared row is added to IgnoreDestroyProperties.
            _groupKonstruktion = new GroupPropertyViewModel();
            _groupKonstruktion.Label = Translate(1353, "Konstruktion");
            _groupKonstruktion.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_door != null)
            {
                _konstruktionChoices.Add(TurType.SCHIEBETUER, FillGroupPropertySchiebetuerKonstruktion());
                _konstruktionChoices.Add(TurType.FALTTUER, FillGroupPropertyFalttuerSchiebetuerKonstruktion());
                _konstruktionChoices.Add(TurType.FALTSCHIEBETUER, FillGroupPropertyFalttuerSchiebetuerKonstruktion());
                _konstruktionChoices.Add(TurType.ROLLLADEN_HORIZONTAL, FillGroupPropertyRolllandenHorizontalKonstruktion());
                _konstruktionChoices.Add(TurType.ROLLLADEN_VERTIKAL, FillGroupPropertyRolllandenVertikalKonstruktion());

                foreach (var item in _konstruktionChoices)
                {
                    if (item.Value != null)
                    {
                        foreach (var item2 in item.Value)
                        {
                            IgnoreDestroyProperties.Add(item2);
                        }
                    }
                }
            }

            return _groupKonstruktion;
        }

        /// <summary>
        /// Rows for TYPE_SCHIEBETUER, including the Blende editors kept in fields so their
        /// visibility can follow KontraArt later. The construction list here is
        /// KONSTRART_FSTUER_MITBLENDE, while the folding kinds use KONSTRART_FSTUER_OHNEBLENDE.
        /// </summary>
        private ObservableCollection<BasePropertyViewModel> FillGroupPropertySchiebetuerKonstruktion()
        {
            var res = new ObservableCollection<BasePropertyViewModel>();

            if (_door != null)
            {
                // Konstruktionsart
                var comboList = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_FSTUER_MITBLENDE);
                _cbKonstruktion = CreateComboBox(1353, "Konstruktion", FIELD_ID.KONSTRUKTION, _door, comboList);
                res.Add(_cbKonstruktion);

                var comboListAnzahlLaufreihen = _dataList.GetList(IMOSDATALIST_TYPE.ANZLAUFREIHEN_FSTUER);
                var comboListAnzahlTurreihenfolge = _dataList.GetList(IMOSDATALIST_TYPE.REIHENFOLGE_FSTUER);
                var comboListAnzahlOverlapping = _dataList.GetList(IMOSDATALIST_TYPE.UEBERLAPPUNG_FSTUER);
                var comboListBezugZurSockelunterkante = _dataList.GetList(IMOSDATALIST_TYPE.SOCKELUNTERKANTE_FSTUER);

                var comboListKonstrArtBlende = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_BLENDE);
                _blendeBauteil = CreateFavoriteEditableComboBox(19782, "Bauteilausprägung Blende", FIELD_ID.BLENDE_BAUTEILAUSPRAGUNG,
                                                                    _door, FavoriteListType.GLAZING_BEAD);
                res.Add(_blendeBauteil);
                _blendeKonstruktion = CreateComboBox(19783, "Konstruktion Blende", FIELD_ID.BLENDE_KONSTRUKTION, _door, comboListKonstrArtBlende);
                res.Add(_blendeKonstruktion);
                _blendehoehe = CreateNumVarTextBox(19784, "Blendenhöhe", FIELD_ID.BLENDE_HOHE, _door);
                res.Add(_blendehoehe);
                _blendelinks = CreateNumVarTextBox(19785, "Blendenüberstand links", FIELD_ID.BLENDE_UBERSTAND_LINKS, _door);
                res.Add(_blendelinks);
                _blenderechts = CreateNumVarTextBox(19786, "Blendenüberstand rechts", FIELD_ID.BLENDE_UBERSTAND_RECHTS, _door);
                res.Add(_blenderechts);
                _blendeoben = CreateNumVarTextBox(19787, "Blendenüberstand oben", FIELD_ID.BLENDE_UBERSTAND_OBEN, _door);
                res.Add(_blendeoben);
                _blendeeinruechung = CreateNumVarTextBox(19788, "Blendeneinrückung", FIELD_ID.BLENDE_EINRUCKUNG, _door);
                res.Add(_blendeeinruechung);
                _blendeplusstaerke = CreateCheckBox(19789, "Blendeneinrückung plus Bauteildicke", FIELD_ID.BLENDE_PLUS_BAUTEILDICKE, _door);
                res.Add(_blendeplusstaerke);

                // Anzahl der laufreihen
                _cbAnzahlLaufreihen = CreateComboBox(10344, "Anzahl der Laufreihen",
                                                    FIELD_ID.ANZAHL_LAUFREIHEN, _door, comboListAnzahlLaufreihen);
                res.Add(_cbAnzahlLaufreihen);

                // Türreihenfolge
                _comboTurreihenfolge = CreateComboBox(10345, "Türreihenfolge",
                                                        FIELD_ID.TURREIHENFOLGE, _door, comboListAnzahlTurreihenfolge);
                res.Add(_comboTurreihenfolge);
                _checkSpurwechselBeiFolgetueren = CreateCheckBox(10366, "Reihenfolge für Folgetüren wechseln",
                                                        FIELD_ID.SPURWECHSEL_BEI_FOLGETUEREN, _door);
                _fugeZuFolgetueren = CreateNumVarTextBox(10367, "Fuge zu Folgetüren", FIELD_ID.FUGE_ZU_FOLGETUEREN, _door);
                // The follow-door checkbox and the gap field are shown only with more than one
                // running row, and the gap is editable only while LaneChanging is 1;
                // updateSchiebturKonstruktion reapplies the same rules after later edits.
                _fugeZuFolgetueren.IsVisible = _checkSpurwechselBeiFolgetueren.IsVisible =
                    _door.AnzLaufreihen > 1;
                _fugeZuFolgetueren.Enabled = _door.LaneChanging == 1;
                res.Add(_checkSpurwechselBeiFolgetueren);
                res.Add(_fugeZuFolgetueren);
                res.Add(new EmptyPropertyViewModel());

                // Überlappung
                res.Add(CreateNumVarTextBox(10349, "Überlappung",
                                            FIELD_ID.UBERLAPPUNG, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));

                _cbAnordnung = CreateComboBox(10716, "Anordnung",
                                                        FIELD_ID.ANORDNUNG, _door, comboListAnzahlOverlapping);
                res.Add(_cbAnordnung);

                // Frontabwicklung
                res.Add(CreateCheckBox(9048, "Frontabwicklung aktiv", FIELD_ID.FRONTABWICKLUNG_AKTIV, _door));
                res.Add(CreateNumVarTextBox(19781, "Einrückung erste Frontebene", FIELD_ID.ERSTE_FRONTEBENE, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                _zweiteFrontebene = CreateNumVarTextBox(10358, "zweite Frontebene", FIELD_ID.ZWEITE_FRONTEBENE, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT);
                res.Add(_zweiteFrontebene);
                _plusBauteilstarke = CreateCheckBox(19777, "Einrückung plus Bauteildicke", FIELD_ID.PLUS_BAUTEILSTARKE, _door);
                res.Add(_plusBauteilstarke);
                res.Add(new EmptyPropertyViewModel());
                res.Add(CreateNumVarTextBox(19778, "Abstand links", FIELD_ID.LINKS, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateNumVarTextBox(19779, "Abstand rechts", FIELD_ID.RECHTS, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateNumVarTextBox(9057, "Abstand oben", FIELD_ID.OBEN, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateNumVarTextBox(9058, "Abstand unten", FIELD_ID.UNTEN, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateComboBox(19821, "Bezug Abstand Unten", FIELD_ID.BEZUG_SOCKELUNTERKANTE, _door, comboListBezugZurSockelunterkante));
                res.Add(new EmptyPropertyViewModel());

                // Applies the running-row visibility now that the rows it touches,
                // _comboTurreihenfolge, _zweiteFrontebene and the follow-door editors, exist.
                updateSchiebturKonstruktion();
            }

            return res;
        }

        /// <summary>
        /// Rows shared by TYPE_FALTTUER and TYPE_FALTSCHIEBETUER, built on the construction list
        /// without Blende; each call creates its own editors except for the shared plus-thickness
        /// checkbox.
        /// </summary>
        private ObservableCollection<BasePropertyViewModel> FillGroupPropertyFalttuerSchiebetuerKonstruktion()
        {
            var res = new ObservableCollection<BasePropertyViewModel>();

            if (_door != null)
            {
                // Konstruktionsart
                var comboList = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_FSTUER_OHNEBLENDE);
                _cbKonstruktion = CreateComboBox(1353, "Konstruktion", FIELD_ID.KONSTRUKTION, _door, comboList);
                res.Add(_cbKonstruktion);
                var comboListBezugZurSockelunterkante = _dataList.GetList(IMOSDATALIST_TYPE.SOCKELUNTERKANTE_FSTUER);

                res.Add(CreateCheckBox(9048, "Frontabwicklung aktiv", FIELD_ID.FRONTABWICKLUNG_AKTIV, _door));

                _einruckung = CreateNumVarTextBox(9051, "Einrückung", FIELD_ID.EINRUCKUNG, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT);
                res.Add(_einruckung);
                // _plusBauteilstarke is added by reference, so
                // FillGroupPropertySchiebetuerKonstruktion must have created it first; the same
                // checkbox instance then appears in the Schiebetür, Falttür and Faltschiebetür
                // collections.
                res.Add(_plusBauteilstarke);

                // PropertyGrid: Mittelfuge
                res.Add(CreateNumVarTextBox(10348, "Mittelfuge", FIELD_ID.MITTELFUGE, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));

                res.Add(CreateNumVarTextBox(19778, "Abstand links", FIELD_ID.LINKS, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateNumVarTextBox(19779, "Abstand rechts", FIELD_ID.RECHTS, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateNumVarTextBox(9057, "Abstand oben", FIELD_ID.OBEN, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateNumVarTextBox(9058, "Abstand unten", FIELD_ID.UNTEN, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                res.Add(CreateComboBox(19821, "Bezug Abstand Unten", FIELD_ID.BEZUG_SOCKELUNTERKANTE, _door, comboListBezugZurSockelunterkante));

                res.Add(new EmptyPropertyViewModel());
            }

            return res;
        }

        private ObservableCollection<BasePropertyViewModel> FillGroupPropertyRolllandenHorizontalKonstruktion()
        {
            var res = new ObservableCollection<BasePropertyViewModel>();

            if (_door != null)
            {
                // Horizontale Rollade
                var comboList = _dataList.GetList(IMOSDATALIST_TYPE.FSTUERSCHLIESSEND_H_ROLLLADEN);
                // The Schliessend combo is created only once per view model and reused by later
                // fills, so it is the first entry of the ROLLLADEN_HORIZONTAL collection that
                // FillPropertyGridsSingleDoors trims back to. Its selected Index is treated as the
                // Schliessend bitmask by setSchliessendType.
                if (_cbRolladenSchliessendH == null)
                {
                    _cbRolladenSchliessendH = CreateComboBox(11617, "Schließend", FIELD_ID.SCHLIESSEND, _door, comboList);
                }
                if (!res.Contains(_cbRolladenSchliessendH))
                {
                    res.Add(_cbRolladenSchliessendH);
                }
            }

            return res;
        }

        private ObservableCollection<BasePropertyViewModel> FillGroupPropertyRolllandenVertikalKonstruktion()
        {
            var res = new ObservableCollection<BasePropertyViewModel>();

            if (_door != null)
            {
                // Vertikale Rollade
                var comboList = _dataList.GetList(IMOSDATALIST_TYPE.FSTUERSCHLIESSEND_V_ROLLLADEN);
                // Same single creation for the vertical kind; SetComboBoxValue sets Image on both
                // Schliessend combos, so both have to exist, which FillGroupPropertyKonstruktion
                // ensures for a loaded record.
                if (_cbRolladenSchliessendV == null)
                {
                    _cbRolladenSchliessendV = CreateComboBox(11617, "Schließend", FIELD_ID.SCHLIESSEND, _door, comboList);
                }
                if (!res.Contains(_cbRolladenSchliessendV))
                {
                    res.Add(_cbRolladenSchliessendV);
                }
            }

            return res;
        }

        private GroupPropertyViewModel FillGroupPropertyFaltuerEinruckung()
        {
            GroupPropertyViewModel res = new GroupPropertyViewModel();

            res.Label = Translate(9051, "Einrückung");
            res.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_GEOMETRIE);

            if (_door != null)
                res.Properties.Add(CreateCheckBox(5549, "plus Bauteilstärke", FIELD_ID.PLUS_BAUTEILSTARKE, _door));

            return res;
        }

        /// <summary>
        /// Builds an indent group and stores its second front plane editor and plus-thickness
        /// checkbox in the same fields FillGroupPropertySchiebetuerKonstruktion sets, so whichever
        /// runs later decides which instances updateSchiebturKonstruktion and the folding rows use.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyEinruckung()
        {
            _groupEinruckung = new GroupPropertyViewModel();
            _groupEinruckung.Label = Translate(9051, "Einrückung");
            _groupEinruckung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_GEOMETRIE);

            if (_door != null)
            {
                _groupEinruckung.Properties.Add(CreateNumVarTextBox(10357, "erste Frontebene", FIELD_ID.ERSTE_FRONTEBENE, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT));
                _zweiteFrontebene = CreateNumVarTextBox(10358, "zweite Frontebene", FIELD_ID.ZWEITE_FRONTEBENE, _door, NumVarTextBoxPropertyViewModel.CONV_TYPE.NEGFLOAT);
                _groupEinruckung.Properties.Add(_zweiteFrontebene);
                _plusBauteilstarke = CreateCheckBox(5549, "plus Bauteilstärke", FIELD_ID.PLUS_BAUTEILSTARKE, _door);
                _groupEinruckung.Properties.Add(_plusBauteilstarke);
            }

            return _groupEinruckung;
        }

        /// <summary>
        /// All six connector combos use the TOP_TRACK favorite list; UpdateVerbinderlayout then
        /// hides those not used by the current kind. GetComboBoxValue shows a stored name only
        /// while its enable flag is 1, and SetStringValue derives that flag from whether the name
        /// is blank.
        /// </summary>
        public virtual GroupPropertyViewModel FillGroupPropertyVerbinder()
        {
            _groupVerbinder = new GroupPropertyViewModel();
            _groupVerbinder.Label = Translate(9016, "Verbinder");
            _groupVerbinder.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_VERBINDER);

            if (_door != null)
            {
                const FavoriteListType favoriteType = FavoriteListType.TOP_TRACK;

                _oben = CreateFavoriteEditableComboBox(751, "Oben",
                                                        FIELD_ID.VERBINDER_OBEN, _door, favoriteType);

                _groupVerbinder.Properties.Add(_oben);

                _unten = CreateFavoriteEditableComboBox(752, "Unten",
                                                        FIELD_ID.VERBINDER_UNTEN, _door, favoriteType);

                _groupVerbinder.Properties.Add(_unten);

                _links = CreateFavoriteEditableComboBox(753, "Links",
                                                        FIELD_ID.VERBINDER_LINKS, _door, favoriteType);

                _groupVerbinder.Properties.Add(_links);

                _rechts = CreateFavoriteEditableComboBox(754, "Rechts",
                                                        FIELD_ID.VERBINDER_RECHTS, _door, favoriteType);

                _groupVerbinder.Properties.Add(_rechts);

                _mitte = CreateFavoriteEditableComboBox(798, "Mitte",
                                                        FIELD_ID.VERBINDER_MITTE, _door, favoriteType);

                _groupVerbinder.Properties.Add(_mitte);

                _sit = CreateFavoriteEditableComboBox(5754, "Verbindungssituation",
                                                    FIELD_ID.VERBINDUNGSSITUATION, _door, favoriteType);

                _groupVerbinder.Properties.Add(_sit);

                _groupVerbinder.Properties.Add(new EmptyPropertyViewModel());


                TurType myType;
                myType = (TurType)_door.Type;
                UpdateVerbinderlayout(myType);
            }

            return _groupVerbinder;
        }

        /// <summary>
        /// Basic settings group. Its AUSFUHRUNG combo carries the door kind: selecting an entry
        /// writes its Index to _door.Type and rebuilds the type-dependent parts through
        /// SetComboBoxValue.
        /// </summary>
        public virtual GroupPropertyViewModel FillGroupPropertyAuspragung()
        {
            _groupAuspragung = new GroupPropertyViewModel();

            _groupAuspragung.Label = Translate(19713, "Grundeinstellungen");
            _groupAuspragung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (_door != null)
            {
                var comboList = _dataList.GetList(IMOSDATALIST_TYPE.AUSFUHRUNG_FALT_SCHIEBETUEREN);
                _cbAusfuehrung = CreateComboBox(5237, "Ausführung",
                                                FIELD_ID.AUSFUHRUNG, _door, comboList);

                _groupAuspragung.Properties.Add(_cbAusfuehrung);
                _groupAuspragung.Properties.Add(CreateTextBox(5102, "Bauteilinfo", FIELD_ID.BAUTEILINFO, _door));
                _groupAuspragung.Properties.Add(new EmptyPropertyViewModel());
            }

            return _groupAuspragung;
        }

        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            // Uses _door.Name, so _door must be loaded; the article XML is keyed by the BAUTEILE
            // variable list type, the same key the static DeleteData removes.
            return new ArticleXmlItemGroupPropertyViewModel(IMOSVARIABLELIST_TYPE.BAUTEILE, _door.Name);
        }

        /// <summary>
        /// Liefert den Status der Datenbank zurück
        /// </summary>
        /// <returns></returns>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Records flagged Sys are reported as write-protected; no other status flag is set
            // here.
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_door != null && _door.Sys == true)
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;

            return status;
        }

        /// <summary>
        /// Es werden alle Datensätze der gesetzlichen Spalten gespeichert
        /// </summary>
        public void SaveData()
        {
            // Saves in a fixed order: type-specific normalising, then _door.Update, and only if
            // that returns a positive count, the single-door rows and article XML. The single-door
            // rows stored under Name are deleted before the grids of the current kind save, so
            // rows of grids belonging to other kinds are not rewritten.
            if (_door != null)
            {
                switch (DoorType.GetValueOrDefault())
                {
                    case DOOR_TYPE.TYPE_SCHIEBETUER:
                        // For sliding doors, a single running row turns lane changing off, and
                        // lane changing off resets the follow-door gap to '0': AnzLaufreihen 1
                        // with LaneChanging 1 and gap '5' is saved as 0 and '0'.
                        if (_door.AnzLaufreihen <= 1)
                        {
                            _door.LaneChanging = 0;
                        }
                        if (_door.LaneChanging == 0)
                        {
                            _door.MiddleGap2 = "0";
                        }
                        break;
                }

                // A count of 0 or less leaves the single-door rows and article XML untouched.
                int cg = _door.Update();

                if (cg > 0)
                {
                    Imosdoorsingle.Delete(_sqlConnect, Name);

                    switch (DoorType.GetValueOrDefault())
                    {
                        case DOOR_TYPE.TYPE_SCHIEBETUER:
                        case DOOR_TYPE.TYPE_FALTSCHIEBETUER:
                            if (_doorSingleGrid != null)
                                _doorSingleGrid.SaveData();
                            break;

                        case DOOR_TYPE.TYPE_FALTTUER:
                            if (_doorSingleGridLinks != null)
                                _doorSingleGridLinks.SaveData();
                            if (_doorSingleGridRechts != null)
                                _doorSingleGridRechts.SaveData();
                            break;

                        case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                        case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                            // The ROLLLADEN grids save only when their Schliessend flag is still
                            // set in the current record, so a grid whose side was switched off is
                            // not written back.
                            var bitvector = getSchliessendTypeBits();

                            if (DoorType == DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL)
                            {
                                if (bitvector[2] && _rolladenvertikaloben != null)
                                {
                                    _rolladenvertikaloben.SaveData();
                                }
                                if (bitvector[1] && _rolladenvertikalunten != null)
                                {
                                    _rolladenvertikalunten.SaveData();
                                }
                            }
                            else if (DoorType == DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL)
                            {
                                if (bitvector[2] && _rolladenhorizontallinks != null)
                                {
                                    _rolladenhorizontallinks.SaveData();
                                }
                                if (bitvector[1] && _rolladenhorizontalrechts != null)
                                {
                                    _rolladenhorizontalrechts.SaveData();
                                }
                            }

                            break;
                    }

                    if (_articleXmlGroup != null)
                    {
                        _articleXmlGroup.SaveData();
                    }
                }
            }
        }

        /// <summary>
        /// Es werden alle Datensätze der gesetzlichen Spalten unter den neuen Name gespeichert
        /// </summary>
        /// <param name="newname"></param>
        public void SaveAs(string newname)
        {
            // Counterpart of SaveData that inserts the record under newname instead of updating
            // it. _door.Name is changed before the insert and keeps the new name whatever Insert
            // returns; single-door rows already stored under newname are removed before the grids
            // save theirs with SaveAs.
            if (_door != null)
            {
                _door.Name = newname;

                switch (DoorType.GetValueOrDefault())
                {
                    case DOOR_TYPE.TYPE_SCHIEBETUER:
                        if (_door.AnzLaufreihen <= 1)
                        {
                            _door.LaneChanging = 0;
                        }
                        if (_door.LaneChanging == 0)
                        {
                            _door.MiddleGap2 = "0";
                        }
                        break;
                }

                int cg = _door.Insert();

                if (cg > 0)
                {
                    Imosdoorsingle.Delete(_sqlConnect, newname);

                    switch (DoorType.GetValueOrDefault())
                    {
                        case DOOR_TYPE.TYPE_SCHIEBETUER:
                        case DOOR_TYPE.TYPE_FALTSCHIEBETUER:
                            if (_doorSingleGrid != null)
                                _doorSingleGrid.SaveAs(newname);
                            break;

                        case DOOR_TYPE.TYPE_FALTTUER:
                            if (_doorSingleGridLinks != null)
                                _doorSingleGridLinks.SaveAs(newname);
                            if (_doorSingleGridRechts != null)
                                _doorSingleGridRechts.SaveAs(newname);
                            break;

                        case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                        case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                            var bitvector = getSchliessendTypeBits();

                            if (DoorType == DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL)
                            {
                                if (bitvector[2] && _rolladenvertikaloben != null)
                                {
                                    _rolladenvertikaloben.SaveAs(newname);
                                }
                                if (bitvector[1] && _rolladenvertikalunten != null)
                                {
                                    _rolladenvertikalunten.SaveAs(newname);
                                }
                            }
                            else if (DoorType == DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL)
                            {
                                if (bitvector[2] && _rolladenhorizontallinks != null)
                                {
                                    _rolladenhorizontallinks.SaveAs(newname);
                                }
                                if (bitvector[1] && _rolladenhorizontalrechts != null)
                                {
                                    _rolladenhorizontalrechts.SaveAs(newname);
                                }
                            }

                            break;
                    }

                    if (_articleXmlGroup != null)
                    {
                        _articleXmlGroup.SaveAs(newname);
                    }
                }
            }
        }

        /// <summary>
        /// Löscht ein Datensatz in der Datenbank
        /// </summary>
        /// <param name="itemName"></param>
        public bool DeleteData(string itemName)
        {
            // Deletes by itemName, but only while a record is loaded. The single-door rows and the
            // FOLDING_SLIDING_DOOR favorite are removed, and true returned, only when the door row
            // delete returns a positive count.
            bool res = false;

            if (_door != null)
            {
                int cg = Imosdoorsinfo.Delete(_sqlConnect, itemName);

                if (cg > 0)
                {
                    Imosdoorsingle.Delete(_sqlConnect, itemName);
                    _favouriteList.RemoveFavourite(FavoriteListType.FOLDING_SLIDING_DOOR, itemName);
                    res = true;
                }
            }
            return res;
        }

        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            // Works without an instance: for a non-empty name it deletes the door row, its
            // single-door rows and the article XML attributes of type BAUTEILE, passing temporary
            // to the first two deletes; the returned counts are not checked.
            if (!string.IsNullOrEmpty(name))
            {
                Imosdoorsinfo.Delete(sqlConnect, name, temporary);
                Imosdoorsingle.Delete(sqlConnect, name, temporary);

                //Delete article xml
                var articleXmlAttrData = new ArticleXmlItemAttrData();
                articleXmlAttrData.Delete((int)IMOSVARIABLELIST_TYPE.BAUTEILE, name);
            }
        }

        #region Update Properties

        /// <summary>
        /// Gibt die Spezifischen Images wieder
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // Picture for a field, chosen from the record given in fields, except that SCHLIESSEND
            // reads the flags of _door. Field and value combinations without a case return null,
            // e.g. PLUS_BAUTEILSTARKE for the ROLLLADEN kinds or ANZAHL_LAUFREIHEN with a count
            // other than 1 or 2.
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            var myDoor = (Imosdoorsinfo)fields;
            TurType myType;

            myType = (TurType)myDoor.Type;

            ImageSource res = null;
            switch (field_id.Value)
            {
                case FIELD_ID.AUSFUHRUNG:
                    switch (myType)
                    {
                        case TurType.SCHIEBETUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFSCHIEBETUER);
                            break;

                        case TurType.FALTTUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFFALTTUER);
                            break;

                        case TurType.FALTSCHIEBETUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFFALTSCHIEBETUER);
                            break;

                        case TurType.ROLLLADEN_HORIZONTAL:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFROLLLADENH);
                            break;

                        case TurType.ROLLLADEN_VERTIKAL:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFROLLLADENV);
                            break;
                    }
                    break;

                case FIELD_ID.BAUTEILINFO:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTINFO);
                    break;

                case FIELD_ID.PLUS_BAUTEILSTARKE:
                    switch (myType)
                    {
                        case TurType.SCHIEBETUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUCKUNG);
                            break;

                        case TurType.FALTTUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUCKUNG);
                            break;

                        case TurType.FALTSCHIEBETUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_PLUSBTDICKE);
                            break;
                    }
                    break;

                case FIELD_ID.LINKS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_FRONTABW_L);
                    break;

                case FIELD_ID.RECHTS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_FRONTABW_R);
                    break;

                case FIELD_ID.OBEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_FRONTABW_O);
                    break;

                case FIELD_ID.UNTEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_FRONTABW_U);
                    break;
                case FIELD_ID.BEZUG_SOCKELUNTERKANTE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_FRONTABW_U_BEZSOCKELUK);
                    break;
                case FIELD_ID.ANORDNUNG:
                    // FIELD_ID.ANORDNUNG is backed by the BezFrontauft column, while
                    // FIELD_ID.TURREIHENFOLGE below is backed by the Anordnung column;
                    // GetComboBoxValue and SetComboBoxValue use the same crossed mapping.
                    switch (myDoor.BezFrontauft)
                    {
                        case 0:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDNGLEICHETUERBR);
                            break;

                        case 1:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDNGLEICHEFRONTBR);
                            break;
                    }
                    break;

                case FIELD_ID.ANZAHL_LAUFREIHEN:
                    switch (myDoor.AnzLaufreihen)
                    {
                        case 1:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANZLAUFREIHEN1);
                            break;

                        case 2:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANZLAUFREIHEN2);
                            break;
                    }
                    break;

                case FIELD_ID.TURREIHENFOLGE:
                    switch (myDoor.Anordnung)
                    {
                        case 0:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDNLR);
                            break;

                        case 1:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDNRL);
                            break;
                    }
                    break;

                case FIELD_ID.FRONTAUFTEILUNG:
                case FIELD_ID.LINEARE_TEILUNG:
                case FIELD_ID.LINKE_LINEARE_TEILUNG:
                case FIELD_ID.RECHTE_LINEARE_TEILUNG:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DISKREPTOREN);
                    break;

                case FIELD_ID.LINKE_TUR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_LTUER);
                    break;

                case FIELD_ID.RECHTE_TUR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_RTUER);
                    break;

                case FIELD_ID.KONSTRUKTION:
                    switch (myDoor.KontraArt)
                    {
                        case 0:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTAUSCHL);
                            break;

                        case 1:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTEINSCHLAG);
                            break;

                        case 2:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTEINSCHLBLENDE);
                            break;
                    }
                    break;

                case FIELD_ID.FRONTABWICKLUNG_AKTIV:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_FRONTABWICKLUNG);
                    break;

                case FIELD_ID.ZWEITE_FRONTEBENE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_EINRUECKUNG_FRONTEB2);
                    break;

                case FIELD_ID.ERSTE_FRONTEBENE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_EINRUECKUNG);
                    break;

                case FIELD_ID.SCHLIESSEND:
                    if (myType == TurType.ROLLLADEN_VERTIKAL)
                    {
                        // getSchliessendType combines UseTuerRechts as 1 and UseTuerLinks as 2, so
                        // 0 (neither side) returns no picture.
                        switch (getSchliessendType())
                        {
                            case 1: // Rechts
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLOBEN_ROLLLADENV);
                                break;
                            case 2: // Links
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLUNTEN_ROLLLADENV);
                                break;
                            case 3: // beide
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLDOPPELT_ROLLLADENV);
                                break;
                        }
                    }
                    else if (myType == TurType.ROLLLADEN_HORIZONTAL)
                    {
                        switch (getSchliessendType())
                        {
                            case 1: // Rechts
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLRECHTS_ROLLLADENH);
                                break;
                            case 2: // Links
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLLINKS_ROLLLADENH);
                                break;
                            case 3: // beide
                                res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLDOPPELT_ROLLLADENH);
                                break;
                        }
                    }
                    break;

                case FIELD_ID.MITTELFUGE:
                    switch (myType)
                    {
                        case TurType.FALTTUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_AUSFFALTTUER_MITTELFUGE);
                            break;

                        case TurType.FALTSCHIEBETUER:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_AUSFFALTTUER_MITTELFUGE);
                            break;
                    }
                    break;

                case FIELD_ID.VERBINDER_LINKS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERBINDER_FALTTUERL);
                    break;

                case FIELD_ID.VERBINDER_MITTE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERBINDER_FALTTUERM);
                    break;

                case FIELD_ID.VERBINDER_OBEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERBINDER_SCHIEBETUERO);
                    break;

                case FIELD_ID.VERBINDER_RECHTS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERBINDER_FALTTUERR);
                    break;

                case FIELD_ID.VERBINDER_UNTEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERBINDER_SCHIEBETUERU);
                    break;

                case FIELD_ID.VERBINDUNGSSITUATION:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU);
                    break;

                case FIELD_ID.BLENDE_EINRUCKUNG:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_EINRUECK);
                    break;

                case FIELD_ID.BLENDE_HOHE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_HOEHE);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_OBEN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_UEBERSTO);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_RECHTS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_UEBERSTR);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_LINKS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_UEBERSTL);
                    break;

                case FIELD_ID.BLENDE_PLUS_BAUTEILDICKE:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_EINRUECK_PLUSBTDICKE);
                    break;

                case FIELD_ID.BLENDE_BAUTEILAUSPRAGUNG:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_BTA);
                    break;

                case FIELD_ID.BLENDE_KONSTRUKTION:
                    switch (myDoor.Blendetyp)
                    {
                        case 0:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_TYPAUFSCHL);
                            break;

                        case 1:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_TYPEINSCHL);
                            break;

                        case 2:
                            res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_BLENDE_TYPEINSCHLVORBODEN);
                            break;
                    }
                    break;


                case FIELD_ID.UBERLAPPUNG:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDN_UBERLAPPUNG);
                    break;

                case FIELD_ID.EINRUCKUNG:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_ABST_EINRUECKUNG);
                    break;

                case FIELD_ID.SPURWECHSEL_BEI_FOLGETUEREN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDN_REIHENFOLGEWECHSEL);
                    break;

                case FIELD_ID.FUGE_ZU_FOLGETUEREN:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANORDN_FUGE_FOLGETUER);
                    break;
            }

            return res;
        }

        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            // Checkbox values are stored as integers. Most fields count as checked only for
            // exactly 1, so a stored 2 in Frontabw shows unchecked, while LINKE_TUR and RECHTE_TUR
            // go through the helpers that accept any non-zero value. Fields without a case return
            // false.
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            var res = false;
            var myDoor = (Imosdoorsinfo)fields;

            switch (field_id.Value)
            {
                case FIELD_ID.FRONTABWICKLUNG_AKTIV:
                    res = (myDoor.Frontabw == 1) ? true : false;
                    break;

                case FIELD_ID.BLENDE_PLUS_BAUTEILDICKE:
                    res = (myDoor.BlendeAddBTDicke == 1) ? true : false;
                    break;

                case FIELD_ID.LINKE_TUR:
                    res = GetUseTuerLinks(myDoor);
                    break;

                case FIELD_ID.RECHTE_TUR:
                    res = GetUseTuerRechts(myDoor);
                    break;

                case FIELD_ID.PLUS_BAUTEILSTARKE:
                    res = myDoor.AddBTDicke == 1;
                    break;

                case FIELD_ID.SPURWECHSEL_BEI_FOLGETUEREN:
                    res = myDoor.LaneChanging == 1;
                    break;
                default:
                    break;
            }

            return res;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            var res = String.Empty;
            var myDoor = (Imosdoorsinfo)fields;

            switch (field_id.Value)
            {
                case FIELD_ID.BAUTEILINFO:
                    res = myDoor.Bt_Info;
                    break;

                case FIELD_ID.FRONTAUFTEILUNG:
                    res = myDoor.Frontaufteilung;
                    // Reading this value has a side effect: _doorSingleGrid is resized to the
                    // number of rows the current Frontaufteilung and door kind require.
                    UpdateTurlayout("", myDoor);
                    break;

                case FIELD_ID.LINKE_LINEARE_TEILUNG:
                    // The LINKE editor is backed by FrontauftRechts and the RECHTE editor by
                    // FrontauftLinks; GetStringLength, SetStringValue and the left and right row
                    // counts use the same pairing. Reading either value also resizes the matching
                    // grid.
                    res = myDoor.FrontauftRechts;
                    UpdateLinkeTurLayout("", myDoor);
                    break;

                case FIELD_ID.RECHTE_LINEARE_TEILUNG:
                    res = myDoor.FrontauftLinks;
                    UpdateRechteTurLayout("", myDoor);
                    break;

                case FIELD_ID.UBERLAPPUNG:
                // Numeric fields are passed with their S-prefixed string column to
                // DataFieldConverter.ConvertToString; SetStringValue writes the same column pair
                // through ConvertFloatFromString.
                case FIELD_ID.MITTELFUGE:
                    res = DataFieldConverter.ConvertToString(myDoor.Ueberlappung, myDoor.SUeberlappung);
                    break;

                case FIELD_ID.ERSTE_FRONTEBENE:
                case FIELD_ID.EINRUCKUNG:
                    res = DataFieldConverter.ConvertToString(myDoor.Einrueckung1, myDoor.SEinrueckung1);
                    break;

                case FIELD_ID.ZWEITE_FRONTEBENE:
                    res = DataFieldConverter.ConvertToString(myDoor.Einrueckung2, myDoor.SEinrueckung2);
                    break;

                case FIELD_ID.LINKS:
                    res = DataFieldConverter.ConvertToString(myDoor.AbstandLinks, myDoor.SAbstandLinks);
                    break;

                case FIELD_ID.RECHTS:
                    res = DataFieldConverter.ConvertToString(myDoor.AbstandRechts, myDoor.SAbstandRechts);
                    break;

                case FIELD_ID.OBEN:
                    res = DataFieldConverter.ConvertToString(myDoor.AbstandOben, myDoor.SAbstandOben);
                    break;

                case FIELD_ID.UNTEN:
                    res = DataFieldConverter.ConvertToString(myDoor.AbstandUnten, myDoor.SAbstandUnten);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_LINKS:
                    res = DataFieldConverter.ConvertToString(myDoor.BlendeUeberstLinks, myDoor.SBlendeUeberstLinks);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_RECHTS:
                    res = DataFieldConverter.ConvertToString(myDoor.BlendeUeberstRechts, myDoor.SBlendeUeberstRechts);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_OBEN:
                    res = DataFieldConverter.ConvertToString(myDoor.BlendeUeberstOben, myDoor.SBlendeUeberstOben);
                    break;

                case FIELD_ID.BLENDE_HOHE:
                    res = DataFieldConverter.ConvertToString(myDoor.BlendeHoehe, myDoor.SBlendeHoehe);
                    break;

                case FIELD_ID.BLENDE_EINRUCKUNG:
                    res = DataFieldConverter.ConvertToString(myDoor.BlendeEinr, myDoor.SBlendeEinr);
                    break;

                case FIELD_ID.FUGE_ZU_FOLGETUEREN:
                    res = myDoor.MiddleGap2;
                    break;
            }

            return res;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Returns the value the combo should select: an integer column for the list-based
            // combos, a name string for the connector and Blende favorite combos, and the computed
            // Schliessend bitmask. Fields without a case return null.
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            object res = null;
            var myDoor = (Imosdoorsinfo)fields;

            switch (field_id.Value)
            {
                case FIELD_ID.AUSFUHRUNG:
                    res = myDoor.Type;
                    break;

                case FIELD_ID.ANORDNUNG:
                    res = myDoor.BezFrontauft;
                    break;

                case FIELD_ID.TURREIHENFOLGE:
                    res = myDoor.Anordnung;
                    break;

                case FIELD_ID.ANZAHL_LAUFREIHEN:
                    res = myDoor.AnzLaufreihen;
                    break;

                case FIELD_ID.KONSTRUKTION:
                    res = myDoor.KontraArt;
                    break;

                case FIELD_ID.VERBINDER_UNTEN:
                    // A connector name is shown only while its enable flag is 1; with the flag at
                    // 0 the combo shows an empty string whatever name is stored.
                    res = (myDoor.EnableSituUnten == 1) ? myDoor.SitunameUnten : string.Empty;
                    break;

                case FIELD_ID.VERBINDER_OBEN:
                    res = (myDoor.EnableSituOben == 1) ? myDoor.SitunameOben : string.Empty;
                    break;

                case FIELD_ID.VERBINDER_LINKS:
                    res = (myDoor.EnableSituLinks == 1) ? myDoor.SitunameLinks : string.Empty;
                    break;

                case FIELD_ID.VERBINDER_RECHTS:
                    res = (myDoor.EnableSituRechts == 1) ? myDoor.SitunameRechts : string.Empty;
                    break;

                case FIELD_ID.VERBINDER_MITTE:
                case FIELD_ID.VERBINDUNGSSITUATION:
                    res = (myDoor.EnableSitu == 1) ? myDoor.Situname : string.Empty;
                    break;
                case FIELD_ID.SCHLIESSEND:
                    // Reads _door rather than the fields argument, like every Schliessend helper.
                    res = getSchliessendType();
                    break;

                case FIELD_ID.BLENDE_KONSTRUKTION:
                    res = myDoor.Blendetyp;
                    break;

                case FIELD_ID.BLENDE_BAUTEILAUSPRAGUNG:
                    res = myDoor.BlendeKMS;
                    break;

                case FIELD_ID.BEZUG_SOCKELUNTERKANTE:
                    res = myDoor.AbstSockelUK;
                    break;
            }

            return res;
        }

        BitVector32 getSchliessendTypeBits()
        {
            // Wraps the Schliessend mask so that bits[1] tests UseTuerRechts and bits[2] tests
            // UseTuerLinks; BitVector32's int indexer is true when all bits of the given mask are
            // set.
            return new BitVector32(getSchliessendType());
        }

        void getSchliessendTypeBitsAndMessageTypes(out BitVector32 bits, out int[] messageTypes)
        {
            bits = getSchliessendTypeBits();

            // Entries 0 and 1 serve the horizontal left and right grids, 2 and 3 the vertical top
            // and bottom grids. When only one side is set the pairs are swapped, so a single grid
            // gets 2 (horizontal left), 1 (horizontal right), 4 (vertical top) or 3 (vertical
            // bottom); with both sides set they get 1, 2, 3 and 4.
            messageTypes = (bits[1] && bits[2])
                                ? new int[] { 1, 2, 3, 4 }
                                : new int[] { 2, 1, 4, 3 };
        }

        int getSchliessendType()
        {
            // Builds the mask from the two flags: UseTuerLinks adds 2 and UseTuerRechts adds 1, so
            // both give 3 and neither gives 0; without a record the result is 0.
            int res = 0;

            if (_door != null)
            {
                if (GetUseTuerLinks(_door))
                    res |= 2;

                if (GetUseTuerRechts(_door))
                    res |= 1;
            }

            return res;
        }

        void setSchliessendType(int uiValue)
        {
            // Inverse of getSchliessendType: mask 3 sets both flags, 2 only UseTuerLinks, 1 only
            // UseTuerRechts, and 0 clears both; nothing is written without a record.
            if (_door != null)
            {
                SetUseTuerLinks(_door, (uiValue & 2) == 2);
                SetUseTuerRechts(_door, (uiValue & 1) == 1);
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            // Maximum text length taken from the column info of the backing column, e.g.
            // FRONTAUFTRECHTS for the LINKE division; fields without a text column return -1.
            var res = -1;
            var myDoor = (Imosdoorsinfo)fields;

            switch (field_id.Value)
            {
                case FIELD_ID.BAUTEILINFO:
                    res = myDoor.GetFieldInfo("BT_INFO").ColumnSize;
                    break;

                case FIELD_ID.FRONTAUFTEILUNG:
                    res = myDoor.GetFieldInfo("FRONTAUFTEILUNG").ColumnSize;
                    break;

                case FIELD_ID.LINKE_LINEARE_TEILUNG:
                    res = myDoor.GetFieldInfo("FRONTAUFTRECHTS").ColumnSize;
                    break;

                case FIELD_ID.RECHTE_LINEARE_TEILUNG:
                    res = myDoor.GetFieldInfo("FRONTAUFTLINKS").ColumnSize;
                    break;

                case FIELD_ID.UBERLAPPUNG:
                case FIELD_ID.MITTELFUGE:
                    res = myDoor.GetFieldInfo("SUEBERLAPPUNG").ColumnSize;
                    break;

                case FIELD_ID.ERSTE_FRONTEBENE:
                case FIELD_ID.EINRUCKUNG:
                    res = myDoor.GetFieldInfo("SEINRUECKUNG1").ColumnSize;
                    break;

                case FIELD_ID.ZWEITE_FRONTEBENE:
                    res = myDoor.GetFieldInfo("SEINRUECKUNG2").ColumnSize;
                    break;

                case FIELD_ID.LINKS:
                    res = myDoor.GetFieldInfo("SABSTANDLINKS").ColumnSize;
                    break;

                case FIELD_ID.RECHTS:
                    res = myDoor.GetFieldInfo("SABSTANDRECHTS").ColumnSize;
                    break;

                case FIELD_ID.OBEN:
                    res = myDoor.GetFieldInfo("SABSTANDOBEN").ColumnSize;
                    break;

                case FIELD_ID.UNTEN:
                    res = myDoor.GetFieldInfo("SABSTANDUNTEN").ColumnSize;
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_LINKS:
                    res = myDoor.GetFieldInfo("SBLENDEUEBERSTLINKS").ColumnSize;
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_RECHTS:
                    res = myDoor.GetFieldInfo("SBLENDEUEBERSTRECHTS").ColumnSize;
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_OBEN:
                    res = myDoor.GetFieldInfo("SBLENDEUEBERSTOBEN").ColumnSize;
                    break;

                case FIELD_ID.BLENDE_HOHE:
                    res = myDoor.GetFieldInfo("SBLENDEHOEHE").ColumnSize;
                    break;

                case FIELD_ID.BLENDE_EINRUCKUNG:
                    res = myDoor.GetFieldInfo("SBLENDEEINR").ColumnSize;
                    break;

                case FIELD_ID.BLENDE_BAUTEILAUSPRAGUNG:
                    res = myDoor.GetFieldInfo("BlendeKMS").ColumnSize;
                    break;

                case FIELD_ID.VERBINDER_OBEN:
                    res = myDoor.GetFieldInfo("SITUNAMEOBEN").ColumnSize;
                    break;

                case FIELD_ID.VERBINDER_UNTEN:
                    res = myDoor.GetFieldInfo("SITUNAMEUNTEN").ColumnSize;
                    break;

                case FIELD_ID.VERBINDER_LINKS:
                    res = myDoor.GetFieldInfo("SITUNAMELINKS").ColumnSize;
                    break;

                case FIELD_ID.VERBINDER_RECHTS:
                    res = myDoor.GetFieldInfo("SITUNAMERECHTS").ColumnSize;
                    break;

                case FIELD_ID.VERBINDER_MITTE:
                    res = myDoor.GetFieldInfo("SITUNAME").ColumnSize;
                    break;

                case FIELD_ID.VERBINDUNGSSITUATION:
                    res = myDoor.GetFieldInfo("SITUNAME").ColumnSize;
                    break;

                case FIELD_ID.FUGE_ZU_FOLGETUEREN:
                    res = myDoor.GetFieldInfo("MIDDLEGAP2").ColumnSize;
                    break;
            }

            return res;
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, Boolean newValue)
        {
            // Writes checkbox states back as 1 or 0; LINKE_TUR and RECHTE_TUR go through the flag
            // helpers. Fields without a case are ignored.
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            var myDoor = (Imosdoorsinfo)fields;

            switch (field_id.Value)
            {
                case FIELD_ID.FRONTABWICKLUNG_AKTIV:
                    myDoor.Frontabw = newValue ? 1 : 0;
                    break;

                case FIELD_ID.BLENDE_PLUS_BAUTEILDICKE:
                    myDoor.BlendeAddBTDicke = (newValue) ? 1 : 0;
                    break;

                case FIELD_ID.LINKE_TUR:
                    SetUseTuerLinks(myDoor, newValue);
                    break;

                case FIELD_ID.RECHTE_TUR:
                    SetUseTuerRechts(myDoor, newValue);
                    break;

                case FIELD_ID.PLUS_BAUTEILSTARKE:
                    myDoor.AddBTDicke = (newValue) ? 1 : 0;
                    break;

                case FIELD_ID.SPURWECHSEL_BEI_FOLGETUEREN:
                    myDoor.LaneChanging = newValue ? 1 : 0;
                    // Lane changing controls whether the follow-door gap is editable, so the
                    // Schiebetür rows are refreshed right away.
                    updateSchiebturKonstruktion();
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            var field_id = type as FIELD_ID?;
            // A null record or a null selection is ignored without error; the FIELD_ID check only
            // runs once both are present.
            if (null != fields && null != newValue)
            {
                if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                    throw new NotSupportedException();

                var door = (Imosdoorsinfo)fields;

                switch (field_id.Value)
                {
                    case FIELD_ID.AUSFUHRUNG:
                        // The first lambda given to InFkt sets _changingDoorType to whether the
                        // selected Index differs from the stored Type, the second sets it back to
                        // false; UpdateTurlayout() reads it to empty the whole construction group
                        // only on a real kind change. Order matters: UpdateTurlayout() refreshes
                        // the single-door parts and copies ROLLLADEN grids into
                        // _konstruktionChoices before UpdateKonstruktion rebuilds the construction
                        // group from it.
                        using (new InFkt(() => _changingDoorType = (door.Type != newValue.Index), () => _changingDoorType = false))
                        {
                            door.Type = newValue.Index;
                            _cbAusfuehrung.Image = null;

                            UpdateTurlayout();

                            UpdateKonstruktion((TurType)door.Type);

                            UpdateVerbinderlayout((TurType)door.Type);
                            updateAbstaende((TurType)door.Type);
                        }
                        break;

                    case FIELD_ID.ANORDNUNG:
                        door.BezFrontauft = newValue.Index;
                        _cbAnordnung.Image = null;
                        break;

                    case FIELD_ID.TURREIHENFOLGE:
                        door.Anordnung = newValue.Index;
                        _comboTurreihenfolge.Image = null;
                        break;

                    case FIELD_ID.ANZAHL_LAUFREIHEN:
                        door.AnzLaufreihen = newValue.Index;
                        _cbAnzahlLaufreihen.Image = null;
                        // The number of running rows affects both the visible Schiebetür rows and
                        // the single-door count: for a sliding door with 6 zones, AnzLaufreihen 1
                        // needs 3 doors and AnzLaufreihen 2 needs 6.
                        updateSchiebturKonstruktion();
                        UpdateTurlayout("", door);

                        break;

                    case FIELD_ID.KONSTRUKTION:
                        door.KontraArt = newValue.Index;
                        _cbKonstruktion.Image = null;

                        ((BasePropertyViewModel)_blendeBauteil).IsVisible = (_door.KontraArt == 2);
                        // The Blende editors are shown only for KontraArt 2, read from _door.
                        _blendeKonstruktion.IsVisible = (_door.KontraArt == 2);
                        ((BasePropertyViewModel)_blendehoehe).IsVisible = (_door.KontraArt == 2);
                        ((BasePropertyViewModel)_blendelinks).IsVisible = (_door.KontraArt == 2);
                        ((BasePropertyViewModel)_blenderechts).IsVisible = (_door.KontraArt == 2);
                        ((BasePropertyViewModel)_blendeoben).IsVisible = (_door.KontraArt == 2);
                        ((BasePropertyViewModel)_blendeeinruechung).IsVisible = (_door.KontraArt == 2);
                        _blendeplusstaerke.IsVisible = (_door.KontraArt == 2);

                        break;

                    case FIELD_ID.VERBINDER_OBEN:
                    case FIELD_ID.VERBINDER_UNTEN:
                    case FIELD_ID.VERBINDER_LINKS:
                    case FIELD_ID.VERBINDER_RECHTS:
                    case FIELD_ID.VERBINDER_MITTE:
                    case FIELD_ID.VERBINDUNGSSITUATION:
                        // Connector combos store the selected entry's Key through SetStringValue,
                        // which also sets the matching enable flag from whether the key is blank.
                        SetStringValue<T>(fields, type, newValue.Key);
                        break;

                    case FIELD_ID.SCHLIESSEND:
                        // The selected Index is used directly as the Schliessend mask, e.g. Index
                        // 3 sets both UseTuerLinks and UseTuerRechts; the images of both
                        // Schliessend combos are then cleared and the ROLLLADEN grids rebuilt for
                        // the new sides.
                        setSchliessendType(newValue.Index);

                        _cbRolladenSchliessendV.Image = null;
                        _cbRolladenSchliessendH.Image = null;

                        UpdateTurlayout();

                        break;
                    case FIELD_ID.BLENDE_KONSTRUKTION:
                        door.Blendetyp = newValue.Index;
                        _blendeKonstruktion.Image = null;
                        break;
                    case FIELD_ID.BEZUG_SOCKELUNTERKANTE:
                        door.AbstSockelUK = newValue.Index;
                        break;
                }
            }
        }

        /// <summary>
        /// Applies the Schiebetür visibility rules: AnzLaufreihen 1 hides the door order combo and
        /// the second front plane, 2 shows them, and other counts leave them as they are.
        /// _comboTurreihenfolge and _zweiteFrontebene are used without a null check, so they must
        /// have been created before this runs.
        /// </summary>
        private void updateSchiebturKonstruktion()
        {
            if (_door != null)
            {
                // Laufreihe
                switch (_door.AnzLaufreihen)
                {
                    case 1:
                        _comboTurreihenfolge.IsVisible = false;
                        _zweiteFrontebene.IsVisible = false;
                        break;

                    case 2:
                        _comboTurreihenfolge.IsVisible = true;
                        _zweiteFrontebene.IsVisible = true;
                        break;
                }
                // The follow-door editors are checked for null here; they are shown only for more
                // than one running row, and the gap is enabled only while LaneChanging is 1.
                if (_fugeZuFolgetueren != null && _checkSpurwechselBeiFolgetueren != null)
                {
                    _fugeZuFolgetueren.IsVisible = _checkSpurwechselBeiFolgetueren.IsVisible =
                        _door.AnzLaufreihen > 1;
                    _fugeZuFolgetueren.Enabled = _door.LaneChanging == 1;
                }
            }
        }

        private void updateAbstaende(TurType type)
        {

        }
        #endregion Update Properties

        /// <summary>
        /// Rebuilds _groupKonstruktion for myType from _konstruktionChoices, which must hold that
        /// key. The first entry is replaced by a freshly built construction combo for the door
        /// kinds, or taken over as it is for the ROLLLADEN kinds; later entries are copied over
        /// unless already present. DoorType, not myType, selects the handling, so both have to
        /// describe the same kind.
        /// </summary>
        private void UpdateKonstruktion(TurType myType)
        {
            _groupKonstruktion.Label = Translate(1353, "Konstruktion");
            _groupKonstruktion.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);
            _groupKonstruktion.DestroyProperties(true);

            int i = 0;
            foreach (var item in _konstruktionChoices[myType])
            {
                var doorType = DoorType;

                // i only becomes 1 after the first item, so exactly one entry takes this branch;
                // every later item goes to the Contains check below.
                if (i == 0)
                {
                    switch (doorType)
                    {
                        // Sliding doors get a new combo on the list with Blende and show the
                        // Blende editors only for KontraArt 2; the folding kinds get the list
                        // without Blende and hide all Blende editors; a null DoorType gets the
                        // list without Blende and leaves visibility as it is.
                        case DOOR_TYPE.TYPE_SCHIEBETUER:
                            var comboList = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_FSTUER_MITBLENDE);
                            _cbKonstruktion = CreateComboBox(1353, "Konstruktion",
                                                             FIELD_ID.KONSTRUKTION, _door, comboList);

                            _groupKonstruktion.Properties.Add(_cbKonstruktion);

                            ((BasePropertyViewModel)_blendeBauteil).IsVisible = (_door.KontraArt == 2);
                            _blendeKonstruktion.IsVisible = (_door.KontraArt == 2);
                            ((BasePropertyViewModel)_blendehoehe).IsVisible = (_door.KontraArt == 2);
                            ((BasePropertyViewModel)_blendelinks).IsVisible = (_door.KontraArt == 2);
                            ((BasePropertyViewModel)_blenderechts).IsVisible = (_door.KontraArt == 2);
                            ((BasePropertyViewModel)_blendeoben).IsVisible = (_door.KontraArt == 2);
                            ((BasePropertyViewModel)_blendeeinruechung).IsVisible = (_door.KontraArt == 2);
                            _blendeplusstaerke.IsVisible = (_door.KontraArt == 2);
                            break;

                        case DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL:
                        case DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL:
                            if (!_groupKonstruktion.Properties.Contains(item))
                            {
                                _groupKonstruktion.Properties.Add(item);
                                _groupKonstruktion.IgnoreDestroyProperties.Add(item);
                            }
                            break;

                        case DOOR_TYPE.TYPE_FALTTUER:
                        case DOOR_TYPE.TYPE_FALTSCHIEBETUER:
                            ((BasePropertyViewModel)_blendeBauteil).IsVisible = false;
                            _blendeKonstruktion.IsVisible = false;
                            ((BasePropertyViewModel)_blendehoehe).IsVisible = false;
                            ((BasePropertyViewModel)_blendelinks).IsVisible = false;
                            ((BasePropertyViewModel)_blenderechts).IsVisible = false;
                            ((BasePropertyViewModel)_blendeoben).IsVisible = false;
                            ((BasePropertyViewModel)_blendeeinruechung).IsVisible = false;
                            _blendeplusstaerke.IsVisible = false;

                            var comboList2 = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_FSTUER_OHNEBLENDE);
                            _cbKonstruktion = CreateComboBox(1353, "Konstruktion",
                                                              FIELD_ID.KONSTRUKTION, _door, comboList2);

                            _groupKonstruktion.Properties.Add(_cbKonstruktion);
                            break;

                        default:
                            var comboList3 = _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_FSTUER_OHNEBLENDE);
                            _cbKonstruktion = CreateComboBox(1353, "Konstruktion",
                                                              FIELD_ID.KONSTRUKTION, _door, comboList3);

                            _groupKonstruktion.Properties.Add(_cbKonstruktion);
                            break;
                    }
                    i++;
                }
                else if (!_groupKonstruktion.Properties.Contains(item))
                {
                    // For the ROLLLADEN kinds the allowed Tags are the message types of the sides
                    // that are set now, taken from the same table FillPropertyGridsSingleDoors
                    // used.
                    if (doorType == DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL || doorType == DOOR_TYPE.TYPE_ROLLLADEN_HORIZONTAL)
                    {
                        BitVector32 bitvector;
                        int[] messagetypes;
                        getSchliessendTypeBitsAndMessageTypes(out bitvector, out messagetypes);

                        List<int> elements = new List<int>();

                        if (doorType == DOOR_TYPE.TYPE_ROLLLADEN_VERTIKAL)
                        {
                            if (bitvector[2]) // oben
                            {
                                elements.Add(messagetypes[2]);
                            }
                            if (bitvector[1]) // unten
                            {
                                elements.Add(messagetypes[3]);
                            }
                        }
                        else
                        {
                            if (bitvector[2]) // links
                            {
                                elements.Add(messagetypes[0]);
                            }
                            if (bitvector[1]) // rechts
                            {
                                elements.Add(messagetypes[1]);
                            }
                        }

                        // A row with an integer Tag is added only when that Tag is among the
                        // allowed message types, and a row with a Tag of another type is skipped;
                        // rows without a Tag are added. Example: vertical with only UseTuerRechts
                        // set allows Tag 3, so a spacer tagged 4 left from an upper grid is
                        // dropped.
                        if (item.Tag != null && (!(item.Tag is int) || !elements.Contains((int)item.Tag)))
                            continue;
                    }

                    _groupKonstruktion.Properties.Add(item);
                    _groupKonstruktion.IgnoreDestroyProperties.Add(item);
                }
            }
        }

        /// <summary>
        /// Update Text eines Dateneintrag
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // Writes a text editor's value into the record. For the division fields the previous
            // text is captured before the write and the matching grid is resized afterwards; the
            // side divisions also set their UseTuer flag from whether the new text is blank.
            var field_id = type as FIELD_ID?;
            if ((false == field_id.HasValue) || !(fields is Imosdoorsinfo))
                throw new NotSupportedException();

            var door = (Imosdoorsinfo)fields;

            switch (field_id.Value)
            {
                case FIELD_ID.BAUTEILINFO:
                    door.Bt_Info = newValue;
                    break;

                case FIELD_ID.FRONTAUFTEILUNG:
                    var prev = door.Frontaufteilung;
                    door.Frontaufteilung = newValue;
                    UpdateTurlayout(prev, door);
                    break;

                case FIELD_ID.LINKE_LINEARE_TEILUNG:
                    var prevLinks = door.FrontauftRechts;
                    door.FrontauftRechts = newValue;
                    // Entering blank text switches the left side off, so UpdateLinkeTurLayout
                    // sizes the left grid to 0 rows; non-blank text switches it on and, for a
                    // non-ROLLLADEN kind, the count becomes twice its zone count.
                    SetUseTuerLinks(door, !string.IsNullOrWhiteSpace(door.FrontauftRechts));
                    UpdateLinkeTurLayout(prevLinks, door);
                    break;

                case FIELD_ID.RECHTE_LINEARE_TEILUNG:
                    var prevRechts = door.FrontauftLinks;
                    door.FrontauftLinks = newValue;
                    SetUseTuerRechts(door, !string.IsNullOrWhiteSpace(door.FrontauftLinks));
                    UpdateRechteTurLayout(prevRechts, door);
                    break;

                case FIELD_ID.UBERLAPPUNG:
                case FIELD_ID.MITTELFUGE:
                    // DataFieldConverter.ConvertFloatFromString receives one setter for the
                    // numeric column and one for its S-prefixed string column; UBERLAPPUNG and
                    // MITTELFUGE share this pair.
                    DataFieldConverter.ConvertFloatFromString(newValue,
                                                                m => door.Ueberlappung = m, m => door.SUeberlappung = m);
                    break;

                case FIELD_ID.ERSTE_FRONTEBENE:
                case FIELD_ID.EINRUCKUNG:
                    DataFieldConverter.ConvertFloatFromString(newValue,
                                                                m => door.Einrueckung1 = m, m => door.SEinrueckung1 = m);
                    break;

                case FIELD_ID.ZWEITE_FRONTEBENE:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.Einrueckung2 = m, m => door.SEinrueckung2 = m);
                    break;

                case FIELD_ID.LINKS:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.AbstandLinks = m, m => door.SAbstandLinks = m);
                    break;

                case FIELD_ID.RECHTS:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.AbstandRechts = m, m => door.SAbstandRechts = m);
                    break;

                case FIELD_ID.OBEN:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.AbstandOben = m, m => door.SAbstandOben = m);
                    break;

                case FIELD_ID.UNTEN:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.AbstandUnten = m, m => door.SAbstandUnten = m);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_LINKS:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.BlendeUeberstLinks = m, m => door.SBlendeUeberstLinks = m);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_RECHTS:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.BlendeUeberstRechts = m, m => door.SBlendeUeberstRechts = m);
                    break;

                case FIELD_ID.BLENDE_UBERSTAND_OBEN:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.BlendeUeberstOben = m, m => door.SBlendeUeberstOben = m);
                    break;

                case FIELD_ID.BLENDE_HOHE:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.BlendeHoehe = m, m => door.SBlendeHoehe = m);
                    break;

                case FIELD_ID.BLENDE_EINRUCKUNG:
                    DataFieldConverter.ConvertFloatFromString(newValue, m => door.BlendeEinr = m, m => door.SBlendeEinr = m);
                    break;

                case FIELD_ID.VERBINDER_UNTEN:
                    door.SitunameUnten = newValue;
                    // The enable flag follows the name: a blank name stores 0 and any other name
                    // 1; the same rule holds for every connector below.
                    door.EnableSituUnten = string.IsNullOrWhiteSpace(door.SitunameUnten) ? 0 : 1;
                    break;

                case FIELD_ID.VERBINDER_OBEN:
                    door.SitunameOben = newValue;
                    door.EnableSituOben = string.IsNullOrWhiteSpace(door.SitunameOben) ? 0 : 1;
                    break;

                case FIELD_ID.VERBINDER_LINKS:
                    door.SitunameLinks = newValue;
                    door.EnableSituLinks = string.IsNullOrWhiteSpace(door.SitunameLinks) ? 0 : 1;
                    break;

                case FIELD_ID.VERBINDER_RECHTS:
                    door.SitunameRechts = newValue;
                    door.EnableSituRechts = string.IsNullOrWhiteSpace(door.SitunameRechts) ? 0 : 1;
                    break;

                case FIELD_ID.VERBINDER_MITTE:
                case FIELD_ID.VERBINDUNGSSITUATION:
                    door.Situname = newValue;
                    door.EnableSitu = string.IsNullOrWhiteSpace(door.Situname) ? 0 : 1;
                    break;
                case FIELD_ID.BLENDE_BAUTEILAUSPRAGUNG:
                    door.BlendeKMS = newValue;
                    break;
                case FIELD_ID.FUGE_ZU_FOLGETUEREN:
                    door.MiddleGap2 = newValue;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the single-door parts after the door kind or the Schliessend mask changed.
        /// Properties must already have been assigned by CreateProperies, since groups are removed
        /// from and inserted into it.
        /// </summary>
        private void UpdateTurlayout()
        {

            // On a real kind change the construction group is emptied completely; otherwise its
            // first row, the construction or Schliessend combo, is kept and only the rows behind
            // it are removed before FillPropertyGridsSingleDoors adds the ROLLLADEN grids again.
            if (_changingDoorType)
                _groupKonstruktion.Properties.Clear();
            else
                while (_groupKonstruktion.Properties.Count > 1)
                    _groupKonstruktion.Properties.RemoveAt(1);

            GroupPropertyViewModel[] posTurNew = FillPropertyGridsSingleDoors();

            // Removes the single-door group that does not belong to the current kind; a ROLLLADEN
            // kind or a null DoorType removes both, because ROLLLADEN grids live inside the
            // construction group.
            switch (DoorType)
            {
                case DOOR_TYPE.TYPE_SCHIEBETUER:
                case DOOR_TYPE.TYPE_FALTSCHIEBETUER:
                    if (null != _einzelturenLinke)
                        Properties.Remove(_einzelturenLinke);
                    break;

                case DOOR_TYPE.TYPE_FALTTUER:
                    if (null != _einzelturen)
                        Properties.Remove(_einzelturen);
                    break;

                default:
                    if (null != _einzelturenLinke)
                        Properties.Remove(_einzelturenLinke);

                    if (null != _einzelturen)
                        Properties.Remove(_einzelturen);

                    break;
            }


            // neue hinzufügen
            int index = 2;

            // Groups not yet shown are inserted starting at index 2, directly behind the
            // Grundeinstellungen and Konstruktion groups, which is where CreateProperies places
            // them; groups already present keep their position.
            foreach (var item in posTurNew)
            {
                if (!Properties.Contains(item))
                {
                    item.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPDISTANCE_16);
                    Properties.Insert(index++, item);
                }
            }
        }

        private void UpdateVerbinderlayout(TurType type)
        {
            // Connector visibility per kind: sliding doors show top and bottom, folding doors
            // left, right and middle, folding sliding doors only middle, and the ROLLLADEN kinds
            // only the connection situation. Any other value leaves visibility unchanged.
            switch (type)
            {
                case TurType.SCHIEBETUER:
                    _oben.IsVisible = true;
                    _unten.IsVisible = true;

                    _links.IsVisible = false;
                    _rechts.IsVisible = false;
                    _mitte.IsVisible = false;
                    _sit.IsVisible = false;
                    break;

                case TurType.FALTTUER:
                    _oben.IsVisible = false;
                    _unten.IsVisible = false;

                    _links.IsVisible = true;
                    _rechts.IsVisible = true;
                    _mitte.IsVisible = true;
                    _sit.IsVisible = false;
                    break;

                case TurType.FALTSCHIEBETUER:
                    _oben.IsVisible = false;
                    _unten.IsVisible = false;

                    _links.IsVisible = false;
                    _rechts.IsVisible = false;
                    _mitte.IsVisible = true;
                    _sit.IsVisible = false;
                    break;

                case TurType.ROLLLADEN_VERTIKAL:
                case TurType.ROLLLADEN_HORIZONTAL:
                    _oben.IsVisible = false;
                    _unten.IsVisible = false;

                    _links.IsVisible = false;
                    _rechts.IsVisible = false;
                    _mitte.IsVisible = false;
                    _sit.IsVisible = true;
                    break;
            }
        }

        private uint UpdateTurlayout(string prev, Imosdoorsinfo door)
        {
            uint count = 0;

            // Resizes _doorSingleGrid to GetRequiredNumberOfSingleDoors and returns that count;
            // without a grid nothing changes and 0 is returned.
            if (null != _doorSingleGrid)
            {
                count = GetRequiredNumberOfSingleDoors();
                _doorSingleGrid.UpdateSingleDoorsList(count);
            }

            return count;
        }

        private uint UpdateLinkeTurLayout(string prev, Imosdoorsinfo door)
        {
            uint count = 0;

            if (null != _doorSingleGridLinks)
            {
                // The left grid is sized to 0 whenever UseTuerLinks is off, whatever the division
                // text; UpdateRechteTurLayout below does the same for UseTuerRechts.
                count = GetUseTuerLinks(door) ? GetRequiredNumberOfSingleDoorsLeft()
                                                            : 0;
                _doorSingleGridLinks.UpdateSingleDoorsList(count);
            }

            return count;
        }

        private uint UpdateRechteTurLayout(string prev, Imosdoorsinfo door)
        {
            uint count = 0;

            if (null != _doorSingleGridRechts)
            {
                count = GetUseTuerRechts(door) ? GetRequiredNumberOfSingleDoorsRight()
                                                            : 0;
                _doorSingleGridRechts.UpdateSingleDoorsList(count);
            }

            return count;
        }


        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // Handles the navigation button of favorite combos outside the single-door grids.
            // HistoryTranslation.GetRight maps the favorite list type to the item type to open;
            // with no mapping or no message broker nothing is sent.
            var tmpObject = sender as FavoriteComboBoxPropertyViewModel;

            EnumShare.SelectedObjItemType? type = (tmpObject != null) ? HistoryTranslation.GetRight(tmpObject.FavoriteType) : null;

            if (tmpObject != null && type != null && _messageBroker != null)
            {
                var myValue = string.Empty;

                if (!string.IsNullOrEmpty(tmpObject.Value))
                {
                    myValue = tmpObject.Value;

                    // Exactly one leading '#' is removed from the value, e.g. '#XY' navigates to
                    // 'XY'; GetNumberOfLindivZones by contrast trims all leading '#' characters.
                    if (myValue[0] == '#')
                    {
                        myValue = myValue.Substring(1);
                    }
                }

                var tmpMessage = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = tmpObject,
                    CurrentType = type.Value,
                    FieldId = tmpObject.FieldId,
                    FolderItem = myValue
                };

                tmpMessage.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(tmpMessage);
            }
        }
    }
}

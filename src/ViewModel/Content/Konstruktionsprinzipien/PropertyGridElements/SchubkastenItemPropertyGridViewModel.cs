/*
 * Presents one drawer side (an IDRAnglelem) and its three connection records (IDRAnglconi) as a
 * single editable grid row, with one property view model per editable field. The constructor picks
 * or creates the connection records, then builds the transition choice list, the shared favourite
 * controls and the property collection, in that order. The property view models call back into the
 * Get/Set overrides, which route on the FIELD_ID enum and on whether the model object is a side or
 * a connection. Most side edits publish a RefreshDrawerInteractiveControlMessage through the
 * message broker, and Save or SaveAs finally inserts the side and every connection whose ConSitu
 * is not blank.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Schubkasten;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
    /// <summary>
    /// Serves as a grid row, a context menu source and an add/remove row target; add and remove
    /// requests are only passed on as events to whoever owns the row collection, and the row
    /// changes no collection itself.
    /// </summary>
    public class SchubkastenItemPropertyGridViewModel : ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Constructor

        /// <summary>
        /// _skseite must not be null, since its ElemId is read without a check. The flags compare
        /// this side's ElemId with the given edge numbers, e.g. ElemId 3 with iNrBaseEdge 3 and
        /// iNrFirstEdge 1 gives bBaseEdge true and bFirstEdge false.
        /// </summary>
        public SchubkastenItemPropertyGridViewModel(IDRAnglelem _skseite, ObservableCollection<IDRAnglconi> drangconilist, int iNrFirstEdge, int iNrBaseEdge)
        {
            //Unsichtbares Objekt zum Einstellungsobjekt hinzufügen
            _schubkastenseite = _skseite;
            if (drangconilist != null)
            {
                // For each connection kind the first list entry with the matching ConType is kept
                // (2 for the floor, 3 for the successor, 4 for the predecessor), otherwise a blank
                // record is made; _schubkastenseite must already be set because GetNewInstance
                // copies from it. With a null list all three stay null and Save skips them.
                _verbindungboden = drangconilist.FirstOrDefault(item => item.ConType == 2) ?? GetNewInstance(2);
                _verbindungnachfolger = drangconilist.FirstOrDefault(item => item.ConType == 3) ?? GetNewInstance(3);
                _verbindungvorgaenger = drangconilist.FirstOrDefault(item => item.ConType == 4) ?? GetNewInstance(4);
            }
            if (_skseite.ElemId == iNrBaseEdge)
                bBaseEdge = true;
            else
                bBaseEdge = false;
            if (_skseite.ElemId == iNrFirstEdge)
                bFirstEdge = true;
            else
                bFirstEdge = false;
            // The transition list is built first because CreateProperies hands it to the three
            // trim combo boxes; CreateProperies also creates the variable text boxes that
            // GetComboBoxValue later shows or hides.
            FillKantenUebergangList();
            CreateControls();
            CreateProperies();
        }
        #endregion

        #region Private Methode
        /// <summary>
        /// Creates an unsaved connection record of the given ConType: ReadEmptyFields sets up its
        /// blank fields, then it takes the side's Name and uses the side's TreeId as its ElemId to
        /// link it to this side. Returns null when no side is set.
        /// </summary>
        protected IDRAnglconi GetNewInstance(int connType)
        {
            DRAnglconi res = null;
            if (_schubkastenseite != null)
            {
                res = new DRAnglconi(_sqlConnect);
                res.ReadEmptyFields();
                res.Name = _schubkastenseite.Name;
                res.ElemId = _schubkastenseite.TreeId;
                res.ConType = connType;
            }
            return res;
        }
        /// <summary>
        /// Each favourite control is unsubscribed before it is disposed so the disposed control
        /// keeps no reference to this row, then the property is cleared so a second call skips it;
        /// the base class cleanup runs last.
        /// </summary>
        protected override void Deinitialize()
        {
            //Hier werden die eingebetteten Favoritenlisten abgemeldet
            if (SeiteCPNameControl != null)
            {
                SeiteCPNameControl.OnButtonClick -= FavoriteControl_OnButtonClick;
                SeiteCPNameControl.Dispose();
                SeiteCPNameControl = null;
            }

            if (SeiteIdentControl != null)
            {
                SeiteIdentControl.OnButtonClick -= FavoriteControl_OnButtonClick;
                SeiteIdentControl.Dispose();
                SeiteIdentControl = null;
            }
            base.Deinitialize();
        }

        //Hier werden die Eigenschaften des Objekts zugeordnet
        public void CreateProperies()
        {
            // The insertion order here is the column order of the row. The three connection fields
            // are bound to the connection records, all others to the side. Each trim combo box is
            // followed by its variable text box, which is kept in a field so GetComboBoxValue can
            // toggle its visibility.
            var col = new ObservableCollection<BasePropertyViewModel>();
            col.Add(CreateFavoriteEditableComboBox(19958, "Verbindung zum Vorgänger", FIELD_ID.DRANGLCONI_CONISITU_VOR, _verbindungvorgaenger, FavoriteListType.hsVerbindungprofiltyp));
            col.Add(CreateFavoriteEditableComboBox(19959, "Verbindung zum Nachfolger", FIELD_ID.DRANGLCONI_CONISITU_NACH, _verbindungnachfolger, FavoriteListType.hsVerbindungprofiltyp));
            col.Add(CreateFavoriteEditableComboBox(19960, "Verbindung zum Boden", FIELD_ID.DRANGLCONI_CONISITU_BODEN, _verbindungboden, FavoriteListType.hsVerbindungprofiltyp));
            col.Add(CreateComboBox(5315, "Übergang zum Vorgänger", FIELD_ID.DRANGLELEM_STARTTRIM, _schubkastenseite, _kanteUebergangList));
            _varuebergangvorgaenger = CreateNumVarTextBox(5315, "Übergang zum Vorgänger", FIELD_ID.DRANGLELEM_STATRVAR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.natural);
            col.Add(_varuebergangvorgaenger);
            col.Add(CreateComboBox(5320, "Übergang zum Nachfolger", FIELD_ID.DRANGLELEM_ENDTRIM, _schubkastenseite, _kanteUebergangList));
            _varuebergangnachfolger = CreateNumVarTextBox(5320, "Übergang zum Nachfolger", FIELD_ID.DRANGLELEM_ENDTRVAR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.natural);
            col.Add(_varuebergangnachfolger);
            col.Add(CreateComboBox(19957, "Übergang zum Boden", FIELD_ID.DRANGLELEM_BOTTRIM, _schubkastenseite, _kanteUebergangList));
            _varuebergangboden = CreateNumVarTextBox(19957, "Übergang zum Boden", FIELD_ID.DRANGLELEM_BOTTRVAR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.natural);
            col.Add(_varuebergangboden);
            // The six offset fields use the millimetre conversion, while the three trim variables
            // above use the natural conversion type.
            col.Add(CreateNumVarTextBox(19961, "Übermaß Oben", FIELD_ID.DRANGLELEM_TOPOFFFOR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.millimeter));
            col.Add(CreateNumVarTextBox(19962, "Übermaß Unten", FIELD_ID.DRANGLELEM_BOTOFFFOR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.millimeter));
            col.Add(CreateNumVarTextBox(5857, "Übermaß zum Vorgänger", FIELD_ID.DRANGLELEM_STAOFFFOR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.millimeter));
            col.Add(CreateNumVarTextBox(5856, "Übermaß zum Nachfolger", FIELD_ID.DRANGLELEM_ENDOFFFOR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.millimeter));
            col.Add(CreateNumVarTextBox(19963, "Übermaß Einrückung", FIELD_ID.DRANGLELEM_INSETFOR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.millimeter));
            col.Add(CreateNumVarTextBox(19964, "Übermaß Boden", FIELD_ID.DRANGLELEM_BSHOFFFOR, _schubkastenseite, NumBasePropertyViewModel.CONV_TYPE.millimeter));
            // The two checkboxes are kept in fields so ResetFirstEdge and ResetBaseEdge can make
            // them re-read the in-memory edge flags.
            _cbFirstEdge = CreateCheckBox(19965, "Bauteilgenerierung erste Kante", FIELD_ID.DRANGLELEM_FIRSTEDGE, _schubkastenseite);
            _cbBaseEdge = CreateCheckBox(19966, "Bauteilgenerierung Basiskante", FIELD_ID.DRANGLELEM_BASEEDGE, _schubkastenseite);
            col.Add(_cbFirstEdge);
            col.Add(_cbBaseEdge);
            //Extraprop nur unsichtbar zum Einstellungsobjekt hinzufügen
            col.Add(new EmptyPropertyViewModel());//EmptyPropertyViewModel ist notwendig damit das GirColumnHeader richtig in GridControl_AutoGeneratedColumns erzeugt werden


            // The previous collection is destroyed before the new one is assigned, so a repeated
            // call replaces the properties instead of adding to them; the change notification
            // makes the bound grid pick up the new collection.
            DestroyProperties();
            Properties = col;
            OnPropertyChanged(() => Properties);
        }
        
        //Hier werden Eigenschaften erzeugt die von mehreren Eigenschaften geteilt werden
        private void CreateControls()
        {
            // The side-number text box reads and writes ElemId through the same typed accessors as
            // the SeiteNr property. GetStringLength has no ELEMID case, so its length query ends
            // in the default branch, which logs and returns 0.
            SeitenNrControl = ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass.GetGridNumTextBoxProperty(_schubkastenseite,
                modelObject => GetStringValue(modelObject, FIELD_ID.DRANGLELEM_ELEMID),
                (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.DRANGLELEM_ELEMID, newValue),
                modelObject => GetStringLength(modelObject, FIELD_ID.DRANGLELEM_ELEMID));
            // Der UniqueFieldId muss gesetzt werden, da hier nur mit Referenzen die Eigenschaften zugeordnet werden können
            SeitenNrControl.SetUniqueId(FIELD_ID.DRANGLELEM_ELEMID, _schubkastenseite);


            // The part-name control reads through GetComboBoxValue, which returns CPName only
            // while Funct is "N" and Parttype is "S", and writes through SetStringValue, which
            // sets those two fields to match. Its button click is forwarded via OnFavoritClick, so
            // Deinitialize has to remove this subscription.
            SeiteCPNameControl = new GridFavoriteEditableComboBoxPropertyViewModel();
            SeiteCPNameControl.FieldId = FIELD_ID.DRANGLELEM_CPNAME.ToString();
            SeiteCPNameControl.FavoriteType = FavoriteListType.hsAuspraegungbestellpos;
            SeiteCPNameControl.ImosData = _schubkastenseite;
            SeiteCPNameControl.GetFunc = modelObject => GetComboBoxValue(modelObject, FIELD_ID.DRANGLELEM_CPNAME) as string;
            SeiteCPNameControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.DRANGLELEM_CPNAME, newValue);
            SeiteCPNameControl.GetLength = modelObject => GetStringLength(modelObject, FIELD_ID.DRANGLELEM_CPNAME);
            SeiteCPNameControl.OnButtonClick += FavoriteControl_OnButtonClick;
            // Der UniqueFieldId muss gesetzt werden, da hier nur mit Referenzen die Eigenschaften zugeordnet werden können
            SeiteCPNameControl.SetUniqueId(FIELD_ID.DRANGLELEM_CPNAME, _schubkastenseite);

            // The ident control mirrors the part-name control but binds MANINFO; a write through
            // it also updates EnMaininfo in SetStringValue.
            SeiteIdentControl = new GridFavoriteEditableComboBoxPropertyViewModel();
            SeiteIdentControl.FieldId = FIELD_ID.DRANGLELEM_MANINFO.ToString();
            SeiteIdentControl.FavoriteType = FavoriteListType.hsSchubidant;
            SeiteIdentControl.ImosData = _schubkastenseite;
            SeiteIdentControl.GetFunc = modelObject => GetComboBoxValue(modelObject, FIELD_ID.DRANGLELEM_MANINFO) as string;
            SeiteIdentControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.DRANGLELEM_MANINFO, newValue);
            SeiteIdentControl.GetLength = modelObject => GetStringLength(modelObject, FIELD_ID.DRANGLELEM_MANINFO);
            SeiteIdentControl.OnButtonClick += FavoriteControl_OnButtonClick;
            // Der UniqueFieldId muss gesetzt werden, da hier nur mit Referenzen die Eigenschaften zugeordnet werden können
            SeiteIdentControl.SetUniqueId(FIELD_ID.DRANGLELEM_MANINFO, _schubkastenseite);
        }
        //Sonderbehandlung: hier wird die Einstellungsseite angezeigt
        private void FavoriteControl_OnButtonClick(object sender, EventArgs e)
        {
            // Forwards with EventArgs.Empty instead of the original arguments but keeps the
            // sender, so listeners can tell which favourite control was clicked; without a
            // subscriber nothing happens.
            if (OnFavoritClick != null)
            {
                OnFavoritClick.Invoke(sender, EventArgs.Empty);
            }
        }
        //Hier werden die Kurzbezeichnungen der Verbindungen erzeugt
        private void FillKantenUebergangList()
        {
            // A new list instance is created on each call. The keys are what the side stores in
            // its trim fields and what SetComboBoxValue receives; "V" is a pseudo entry that
            // SetComboBoxValue turns into a reab flag instead of a trim code.
            _kanteUebergangList = new ObservableCollection<DataListElement>();
            DataListElement eDRangletemplate = null;
            eDRangletemplate = new DataListElement() { Key = "S", Name = Translate(5066, "Kurz") };
            _kanteUebergangList.Add(eDRangletemplate);
            eDRangletemplate = new DataListElement() { Key = "L", Name = Translate(5067, "Lang") };
            _kanteUebergangList.Add(eDRangletemplate);
            eDRangletemplate = new DataListElement() { Key = "M", Name = Translate(5065, "Gehrung") };
            _kanteUebergangList.Add(eDRangletemplate);
            eDRangletemplate = new DataListElement() { Key = "P", Name = Translate(9042, "Rechtwinklig") };
            _kanteUebergangList.Add(eDRangletemplate);
            // GetNameFromTrim has no "V" case, so the variable choice appears only through this
            // list and the combo box value path.
            eDRangletemplate = new DataListElement() { Key = "V", Name = Translate(5760, "Variable") };
            _kanteUebergangList.Add(eDRangletemplate);
        }
        #endregion

        #region Publikation
        /// <summary>
        /// The setter swaps the model object without rebuilding the property view models or the
        /// connection records, which were created with the previous side.
        /// </summary>
        public IDRAnglelem SchubkastenSeite { get { return _schubkastenseite; } set { _schubkastenseite = value; } }
        //Properties
        public string SeiteNr
        {
            // These string properties use the same typed accessors as the grid controls, so
            // reading the part name gives an empty string unless Funct is "N" and Parttype "S",
            // and writing the part name or ident publishes the refresh message.
            get { return GetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_ELEMID); }
            set { SetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_ELEMID, value); }
        }
        public string SeiteCPName
        {
            get { return GetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_CPNAME); }
            set { SetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_CPNAME, value); }
        }
        public string SeiteIdent
        {
            get { return GetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_MANINFO); }
            set { SetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_MANINFO, value); }
        }


        public string UebergangVorgaenger
        {
            // Returns the display text of the stored trim code, e.g. code "L" gives the text from
            // Translate(5067, "Lang"); an empty or unknown code gives an empty string.
            get { return GetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_STARTTRIM); }
            set { SetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_STARTTRIM, value); }
        }
        public string UebergangNachfolger
        {
            get { return GetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_ENDTRIM); }
            set { SetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_ENDTRIM, value); }
        }
        public string UebergangBoden
        {
            get { return GetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_BOTTRIM); }
            set { SetStringValue(_schubkastenseite, FIELD_ID.DRANGLELEM_BOTTRIM, value); }
        }

        /// <summary>
        /// Exposes the five transition choices built by FillKantenUebergangList; the setter
        /// notifies through SetProperty.
        /// </summary>
        public ObservableCollection<DataListElement> KanteUebergangList
        {
            get { return _kanteUebergangList; }
            set { SetProperty(ref _kanteUebergangList, value, () => KanteUebergangList); }
        }
        /// <summary>
        /// Created in CreateControls with a unique field id, since this control can only be matched
        /// by reference.
        /// </summary>
        public GridNumTextBoxPropertyViewModel SeitenNrControl { get; set; }

        /// <summary>
        /// The first and base edge checkbox states live only in these view-model flags: the
        /// constructor initialises them, SetCheckBoxValue changes them, and nothing here writes
        /// them into the side record.
        /// </summary>
        private bool bFirstEdge { get; set; }
        private bool bBaseEdge { get; set; }
        
        //String
        public enum FIELD_ID            //Für die Zuordnung des korrekten DataMember-String in DataFieldConverter
        {
            /// <summary>
            /// Members are passed as the generic argument to the base accessors and recovered with
            /// "as FIELD_ID?"; any other argument type makes those overrides throw
            /// NotSupportedException. The DRANGLCONI members address the connection records, all
            /// others the side.
            /// </summary>
            DRANGLELEM_ELEMID = 0,
            DRANGLELEM_CPNAME,
            DRANGLELEM_MANINFO,
            DRANGLELEM_STARTTRIM,
            DRANGLELEM_ENDTRIM,
            DRANGLELEM_BOTTRIM,
            DRANGLELEM_TOPOFFFOR,
            DRANGLELEM_BOTOFFFOR,
            DRANGLELEM_STAOFFFOR,
            DRANGLELEM_ENDOFFFOR,
            DRANGLELEM_INSETFOR,
            DRANGLELEM_BSHOFFFOR,
            DRANGLELEM_STATRVAR,
            DRANGLELEM_ENDTRVAR,
            DRANGLELEM_BOTTRVAR,
            DRANGLELEM_FIRSTEDGE,
            DRANGLELEM_BASEEDGE,
            DRANGLCONI_CONISITU_BODEN,
            DRANGLCONI_CONISITU_VOR,
            DRANGLCONI_CONISITU_NACH
        }

        #region EvenHandling
        /// <summary>
        /// Raised by the add and remove row commands with this row as sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler OnAddNewRow=null;
        public event EventHandler OnRemoveRow=null;
        /// <summary>
        /// Raised when the button of either favourite control is clicked.
        /// </summary>
        public event EventHandler OnFavoritClick=null;

        #endregion

        /// <summary>
        /// Raised with the side's ElemId only when a first or base edge checkbox is set to true,
        /// never when one is cleared.
        /// </summary>
        public event SelectedFirstEdgeHandler selectfirstEdge;
        public event SelectedBaseEdgeHandler selectbaseedge;

        /// <summary>
        /// Dispatches on the runtime type of fields. A null fields object, a type that is neither
        /// side nor connection, or a type argument that is not FIELD_ID throws
        /// NotSupportedException.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            string res = string.Empty;
            if (!fieldId.HasValue || !(fields is IDRAnglelem || fields is IDRAnglconi))       //erlaubten Typ userS[User]Fields abfragen
                throw new NotSupportedException();

            if (fields is IDRAnglelem)
                res = GetStringValue((IDRAnglelem)fields, fieldId.Value);
            if (fields is IDRAnglconi)
                res = GetStringValue((IDRAnglconi)fields, fieldId.Value);
            return res;
        }
        /// <summary>
        /// All three connection ids read the same ConSitu, because each connection kind has its own
        /// record; a side id on a connection, or a null record, gives an empty string.
        /// </summary>
        private string GetStringValue(IDRAnglconi skseite, FIELD_ID type)
        {
            string str = string.Empty;
            if (skseite == null)
                return str;

            if (type == FIELD_ID.DRANGLCONI_CONISITU_BODEN ||
                type == FIELD_ID.DRANGLCONI_CONISITU_VOR ||
                type == FIELD_ID.DRANGLCONI_CONISITU_NACH)
                str = skseite.ConSitu;
            return str;
        }
        /// <summary>
        /// Returns display strings. A null side, and ids without a case such as the two edge flags,
        /// give an empty string.
        /// </summary>
        private string GetStringValue(IDRAnglelem skseite, FIELD_ID type)
        {
            string str = string.Empty;
            if (skseite == null)
                return str;

            switch (type)
            {
                case FIELD_ID.DRANGLELEM_ELEMID:
                    str = DataFieldConverter.ConvertToString(skseite.ElemId, null);
                    break;
                case FIELD_ID.DRANGLELEM_CPNAME:
                    // CPName is shown only while Funct is "N" and Parttype is "S", the pair
                    // SetStringValue writes for a non-blank name; otherwise the result stays
                    // empty.
                    if (skseite.Funct == "N" &&
                        skseite.Parttype == "S")
                    {
                        str = skseite.CPName;
                    }
                    break;
                case FIELD_ID.DRANGLELEM_MANINFO:
                    str = skseite.Maininfo;
                    break;
                case FIELD_ID.DRANGLELEM_STARTTRIM:
                    // Stored trim codes are turned into their display text through
                    // GetNameFromTrim.
                    str = GetNameFromTrim(skseite.Starttrim);
                    break;
                case FIELD_ID.DRANGLELEM_ENDTRIM:
                    str = GetNameFromTrim(skseite.Endtrim);
                    break;
                case FIELD_ID.DRANGLELEM_BOTTRIM:
                    str = GetNameFromTrim(skseite.Bottrim);
                    break;
                case FIELD_ID.DRANGLELEM_TOPOFFFOR:
                    str = skseite.Topofffor;
                    break;
                case FIELD_ID.DRANGLELEM_BOTOFFFOR:
                    str = skseite.Botofffor;
                    break;
                case FIELD_ID.DRANGLELEM_STAOFFFOR:
                    str = skseite.Staofffor;
                    break;
                case FIELD_ID.DRANGLELEM_ENDOFFFOR:
                    str = skseite.Endofffor;
                    break;
                case FIELD_ID.DRANGLELEM_INSETFOR:
                    str = skseite.Insetfor;
                    break;
                case FIELD_ID.DRANGLELEM_BSHOFFFOR:
                    str = skseite.Bshofffor;
                    break;
                case FIELD_ID.DRANGLELEM_STATRVAR:
                    str = skseite.Statrvar;
                    break;
                case FIELD_ID.DRANGLELEM_ENDTRVAR:
                    str = skseite.Endtrvar;
                    break;
                case FIELD_ID.DRANGLELEM_BOTTRVAR:
                    str = skseite.Bottrvar;
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Maps a stored trim code to the same text FillKantenUebergangList shows for it, e.g. "M"
        /// gives Translate(5065, "Gehrung"). Null, empty, "V" and any other code give an empty
        /// string.
        /// </summary>
        private string GetNameFromTrim(string type)
        {
            string sName = string.Empty;
            if (type == "S")
                sName = Translate(5066, "Kurz");
            if (type == "L")
                sName = Translate(5067, "Lang");
            if (type == "M")
                sName = Translate(5065, "Gehrung");
            if (type == "P")
                sName = Translate(9042, "Rechtwinklig");
            return sName;
        }

        /// <summary>
        /// Follows the same dispatch and NotSupportedException rules as GetStringValue; the result
        /// is the maximum input length taken from the record's column information.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            int res = 0;
            if (!fieldId.HasValue || !(fields is IDRAnglelem || fields is IDRAnglconi))       //erlaubten Typ userS[User]Fields abfragen
                throw new NotSupportedException();

            if (fields is IDRAnglelem)
                res = GetStringLength((IDRAnglelem)fields, fieldId.Value);
            if (fields is IDRAnglconi)
                res = GetStringLength((IDRAnglconi)fields, fieldId.Value);
            return res;
        }
        /// <summary>
        /// All three connection ids share the CONISITU column. Any other id is logged with major
        /// severity and gives 0.
        /// </summary>
        private int GetStringLength(IDRAnglconi skseite, FIELD_ID type)
        {
            int res;
            switch (type)
            {
                case FIELD_ID.DRANGLCONI_CONISITU_BODEN:
                case FIELD_ID.DRANGLCONI_CONISITU_VOR:
                case FIELD_ID.DRANGLCONI_CONISITU_NACH:
                    res = skseite.GetFieldInfo("CONISITU").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.Imbis, SeverityE.Major, string.Format("SchubkastenItemPropertyGridViewModel.GetStringLength(IDRAnglconi, FIELD_ID): type {0} not implemented, res == 0", type));
                    res = 0;
                    break;
            }
            return res;
        }
        /// <summary>
        /// Only the free-text fields have lengths: CPNAME, MANINFO and the three trim variables.
        /// Any other id, ELEMID and the offsets included, is logged with major severity and gives
        /// 0.
        /// </summary>
        private int GetStringLength(IDRAnglelem skseite, FIELD_ID type)
        {
            int res;
            switch (type)
            {
                case FIELD_ID.DRANGLELEM_CPNAME:
                    res = skseite.GetFieldInfo("CPNAME").ColumnSize;
                    break;
                case FIELD_ID.DRANGLELEM_MANINFO:
                    res = skseite.GetFieldInfo("MANINFO").ColumnSize;
                    break;
                case FIELD_ID.DRANGLELEM_STATRVAR:
                    res = skseite.GetFieldInfo("STATRVAR").ColumnSize;
                    break;
                case FIELD_ID.DRANGLELEM_ENDTRVAR:
                    res = skseite.GetFieldInfo("ENDTRVAR").ColumnSize;
                    break;
                case FIELD_ID.DRANGLELEM_BOTTRVAR:
                    res = skseite.GetFieldInfo("BOTTRVAR").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE.Imbis, SeverityE.Major, string.Format("SchubkastenItemPropertyGridViewModel.GetStringLength(IDRAnglelem, FIELD_ID): type {0} not implemented, res == 0", type));
                    res = 0;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Unlike the other generic accessors, a null fields object returns null here instead of
        /// throwing; other types and non-FIELD_ID arguments still throw NotSupportedException.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            object res = null;
            if (fields != null)
            {
                if (!fieldId.HasValue || !(fields is IDRAnglelem || fields is IDRAnglconi))       //erlaubten Typ userS[User]Fields abfragen
                    throw new NotSupportedException();
                
                if (fields is IDRAnglelem)
                {
                    res = GetComboBoxValue((IDRAnglelem)fields, fieldId.Value);
                }
                if (fields is IDRAnglconi)
                    res = GetComboBoxValue((IDRAnglconi)fields, fieldId.Value);
            }
            return res;
        }
        /// <summary>
        /// Returns the raw ConSitu so the favourite combo box can match it; a blank or whitespace
        /// value is reported as null, not as an empty string.
        /// </summary>
        private object GetComboBoxValue(IDRAnglconi skseite, FIELD_ID type)
        {
            object res = null;
            if (skseite == null)
                return res;
            if ((type == FIELD_ID.DRANGLCONI_CONISITU_BODEN ||
                type == FIELD_ID.DRANGLCONI_CONISITU_VOR ||
                type == FIELD_ID.DRANGLCONI_CONISITU_NACH) &&
                !string.IsNullOrWhiteSpace(skseite.ConSitu))
                res = skseite.ConSitu;
            return res;
        }
        /// <summary>
        /// Returns raw keys instead of display text, because the trim combo boxes hold
        /// DataListElement items whose Key is the stored code.
        /// </summary>
        private object GetComboBoxValue(IDRAnglelem skseite, FIELD_ID type)
        {
            object res=null;
            if (skseite == null)
                return res;

            switch (type)
            {
                case FIELD_ID.DRANGLELEM_CPNAME:
                    // When the side is not an N/S part the result is an empty string, so callers
                    // get an empty string here rather than null.
                    if (skseite.Funct == "N" &&
                        skseite.Parttype == "S")
                    {
                        res = skseite.CPName;
                    }
                    else
                    {
                        res = string.Empty;
                    }
                    break;
                case FIELD_ID.DRANGLELEM_MANINFO:
                    res = skseite.Maininfo;
                    break;
                case FIELD_ID.DRANGLELEM_STARTTRIM:
                    // The reab flag overrides the stored code: with Statreab true and Starttrim
                    // "M" the result is "V" and the predecessor variable box becomes visible; with
                    // Statreab false the result is "M" and the box is hidden. The box field must
                    // already exist, so this path needs CreateProperies to have run.
                    res = skseite.Starttrim;
                   if (skseite.Statreab)
                   {
                       res = "V";
                       _varuebergangvorgaenger.IsVisible = true;
                   }
                   else
                   {
                       _varuebergangvorgaenger.IsVisible = false;
                   }
                   break;
                case FIELD_ID.DRANGLELEM_ENDTRIM:
                    // Same rule for the successor transition: a true Endtreab gives "V" and shows
                    // the successor variable box, otherwise the stored Endtrim is returned and the
                    // box hidden.
                    res = skseite.Endtrim;
                    if (skseite.Endtreab)
                    {
                        res = "V";
                        _varuebergangnachfolger.IsVisible = true;
                    }
                    else
                    {
                        _varuebergangnachfolger.IsVisible = false;
                    }
                    break;
                case FIELD_ID.DRANGLELEM_BOTTRIM:
                    // Same rule for the floor transition with Bottreab, Bottrim and the floor
                    // variable box.
                    res = skseite.Bottrim;
                    if (skseite.Bottreab)
                    {
                        res = "V";
                        _varuebergangboden.IsVisible = true;
                    }
                    else
                    {
                        _varuebergangboden.IsVisible = false;
                    }
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Only sides carry checkbox values; a connection record or a non-FIELD_ID argument throws
        /// NotSupportedException.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            bool res = false;
            if (!fieldId.HasValue || !(fields is IDRAnglelem))       //erlaubten Typ userS[User]Fields abfragen
                throw new NotSupportedException();

            if (fields is IDRAnglelem)
                res = GetCheckBoxValue((IDRAnglelem)fields, fieldId.Value);
            return res;
        }
        /// <summary>
        /// Reads the in-memory edge flags, not a field of drawer; any other id gives false.
        /// </summary>
        private bool GetCheckBoxValue(IDRAnglelem drawer, FIELD_ID type)
        {
            bool res = false;
            switch (type)
            {
                case FIELD_ID.DRANGLELEM_FIRSTEDGE:
                    res = bFirstEdge;
                    break;
                case FIELD_ID.DRANGLELEM_BASEEDGE:
                    res = bBaseEdge;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// A null newValue is ignored entirely, so no field can be set to null through this path;
        /// an empty string still reaches the typed setters.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is IDRAnglelem || fields is IDRAnglconi))       //erlaubten Typ userS[User]Fields abfragen
                throw new NotSupportedException();

            if (newValue != null)
            {
                if (fields is IDRAnglelem)
                {
                    SetStringValue((IDRAnglelem)fields, fieldId.Value, newValue);
                }
                if (fields is IDRAnglconi)
                    SetStringValue((IDRAnglconi)fields, fieldId.Value, newValue);
            }
        }
        /// <summary>
        /// Writes ConSitu for any of the three connection ids and ignores side ids. DataChanged is
        /// not set here, unlike the combo box path for connections.
        /// </summary>
        private void SetStringValue(IDRAnglconi skseite, FIELD_ID type, string newValue)
        {
            if (skseite == null)
                return;
            if (type == FIELD_ID.DRANGLCONI_CONISITU_BODEN ||
                type == FIELD_ID.DRANGLCONI_CONISITU_VOR ||
                type == FIELD_ID.DRANGLCONI_CONISITU_NACH)
                skseite.ConSitu = newValue;
        }
        /// <summary>
        /// Each case hands the old and the new value to UpdateDataChanged before the assignment,
        /// because afterwards the old value is gone. The name stored in changed only decides
        /// whether a refresh message is sent at the end.
        /// </summary>
        private void SetStringValue(IDRAnglelem skseite, FIELD_ID type, string newValue)
        {
            string changed = null;
            if (skseite == null)
                return;
            
            int iValue = 0;
            switch (type)
            {
                // A non-blank name makes the side an N/S part so the getters show the name again;
                // a blank or whitespace name sets Funct to "V" and leaves Parttype as it was.
                case FIELD_ID.DRANGLELEM_CPNAME:
                    UpdateDataChanged(skseite.CPName, newValue);
                    skseite.CPName = newValue;
                    if (string.IsNullOrWhiteSpace(newValue))
                    {
                        skseite.Funct = "V";
                    }
                    else
                    {
                        skseite.Funct = "N";
                        skseite.Parttype = "S";
                    }
                    changed = "CPNAME";
                    break;
                case FIELD_ID.DRANGLELEM_MANINFO:
                    UpdateDataChanged(skseite.Maininfo, newValue);
                    skseite.Maininfo = newValue;
                    // EnMaininfo follows the text: empty or whitespace-only gives 0, anything else
                    // 1.
                    skseite.EnMaininfo = string.IsNullOrWhiteSpace(newValue) ? 0 : 1;
                    changed = "MANINFO";
                    break;
                case FIELD_ID.DRANGLELEM_ELEMID:
                    // Text that TryParseInvariantCulture rejects, such as "3a", leaves ElemId
                    // unchanged. This case leaves changed null, so a new side number publishes no
                    // refresh message.
                    if (TryParseInvariantCulture(newValue, out iValue))
                    {
                        UpdateDataChanged( skseite.ElemId, iValue);
                        skseite.ElemId = iValue;
                    }
                    break;
                case FIELD_ID.DRANGLELEM_TOPOFFFOR:
                    UpdateDataChanged(skseite.Topofffor, newValue);
                    skseite.Topofffor = newValue;
                    changed = "TOPOFFFOR";
                    break;
                case FIELD_ID.DRANGLELEM_BOTOFFFOR:
                    UpdateDataChanged(skseite.Botofffor, newValue);
                    skseite.Botofffor = newValue;
                    changed = "BOTOFFFOR";
                    break;
                case FIELD_ID.DRANGLELEM_STAOFFFOR:
                    UpdateDataChanged(skseite.Staofffor, newValue);
                    skseite.Staofffor = newValue;
                    changed = "STAOFFFOR";
                    break;
                case FIELD_ID.DRANGLELEM_ENDOFFFOR:
                    UpdateDataChanged(skseite.Endofffor, newValue);
                    skseite.Endofffor = newValue;
                    changed = "ENDOFFFOR";
                    break;
                case FIELD_ID.DRANGLELEM_INSETFOR:
                    UpdateDataChanged(skseite.Insetfor, newValue);
                    skseite.Insetfor = newValue;
                    changed = "INSETFOR";
                    break;
                case FIELD_ID.DRANGLELEM_BSHOFFFOR:
                    UpdateDataChanged(skseite.Bshofffor, newValue);
                    skseite.Bshofffor = newValue;
                    changed = "BSHOFFFOR";
                    break;
                case FIELD_ID.DRANGLELEM_STATRVAR:
                    UpdateDataChanged(skseite.Statrvar, newValue);
                    skseite.Statrvar = newValue;
                    changed = "STATRVAR";
                    break;
                case FIELD_ID.DRANGLELEM_ENDTRVAR:
                    UpdateDataChanged(skseite.Endtrvar, newValue);
                    skseite.Endtrvar = newValue;
                    changed = "ENDTRVAR";
                    break;
                case FIELD_ID.DRANGLELEM_BOTTRVAR:
                    UpdateDataChanged(skseite.Bottrvar, newValue);
                    skseite.Bottrvar = newValue;
                    changed = "BOTTRVAR";
                    break;
                default:
                    break;
            }
            // Each named change publishes a RefreshDrawerInteractiveControlMessage whose
            // DrawerSide is the edited side, through the message broker.
            if (!string.IsNullOrEmpty(changed))
            {
                RefreshDrawerInteractiveControlMessage rm = null;
                rm = new RefreshDrawerInteractiveControlMessage();
                rm.DrawerSide = skseite;
                _messageBroker.TryReceive<IRefreshDrawerInteractiveControlMessage>(rm);
            }
        }

        /// <summary>
        /// Publishes the same refresh message for the constructor's side whatever fields and type
        /// are, and returns no image.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            RefreshDrawerInteractiveControlMessage rm = null;
            rm = new RefreshDrawerInteractiveControlMessage();
            rm.DrawerSide = _schubkastenseite;
            _messageBroker.TryReceive<IRefreshDrawerInteractiveControlMessage>(rm);
            return null;
        }

        /// <summary>
        /// A null selection is ignored; otherwise dispatch and the NotSupportedException rules
        /// match SetStringValue.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is IDRAnglelem || fields is IDRAnglconi))       //erlaubten Typ userS[User]Fields abfragen
                throw new NotSupportedException();

            if (newValue != null)
            {
                if (fields is IDRAnglelem)
                {
                    SetComboBoxValue((IDRAnglelem)fields, fieldId.Value, newValue);
                }
                if (fields is IDRAnglconi)
                {
                    SetComboBoxValue((IDRAnglconi)fields, fieldId.Value, newValue);
                }
            }
        }
        /// <summary>
        /// Receives DataListElement keys. For the trims, key "V" only sets the reab flag and keeps
        /// the previous code, e.g. Starttrim "M" plus "V" gives Statreab true with Starttrim still
        /// "M"; choosing "L" clears the flag and stores "L". The trim cases publish the refresh
        /// message but do not set DataChanged here.
        /// </summary>
        private void SetComboBoxValue(IDRAnglelem skseite, FIELD_ID type, DataListElement newValue)
        {
            string changed = null;
            if (skseite == null)
                return;

            switch (type)
            {
                // Same N/S and "V" rule as the string setter. This case sets DataChanged directly
                // but leaves changed null, so no refresh message follows.
                case FIELD_ID.DRANGLELEM_CPNAME:
                    skseite.CPName = newValue.Key;
                    if (string.IsNullOrWhiteSpace(newValue.Key))
                    {
                        skseite.Funct = "V";
                    }
                    else
                    {
                        skseite.Funct = "N";
                        skseite.Parttype = "S";
                    }
                    DataChanged = true;
                    break;
                case FIELD_ID.DRANGLELEM_MANINFO:
                    skseite.Maininfo = newValue.Key;
                    DataChanged = true;
                    changed = "MANINFO";
                    break;
                case FIELD_ID.DRANGLELEM_STARTTRIM:
                    if (newValue.Key == "V")
                    {
                        skseite.Statreab = true;
                    }
                    else
                    {
                        skseite.Statreab = false; 
                        skseite.Starttrim = newValue.Key;
                    }
                    changed = "STARTTRIM";
                    break;
                case FIELD_ID.DRANGLELEM_ENDTRIM:
                    if (newValue.Key == "V")
                    {
                        skseite.Endtreab = true;
                    }
                    else
                    {
                        skseite.Endtreab = false;
                        skseite.Endtrim = newValue.Key;
                    }
                    changed = "ENDTRIM";
                    break;
                case FIELD_ID.DRANGLELEM_BOTTRIM:
                    if (newValue.Key == "V")
                    {
                        skseite.Bottreab = true;
                    }
                    else
                    {
                        skseite.Bottreab = false;
                        skseite.Bottrim = newValue.Key;
                    }
                    changed = "BOTTRIM";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(changed))
            {
                RefreshDrawerInteractiveControlMessage rm = null;
                rm = new RefreshDrawerInteractiveControlMessage();
                rm.DrawerSide = skseite;
                _messageBroker.TryReceive<IRefreshDrawerInteractiveControlMessage>(rm);
            }
        }
        /// <summary>
        /// Any connection id writes the selected key into ConSitu and marks the row changed; a
        /// blank key is stored as it is, and Save then skips this record because its ConSitu is
        /// blank.
        /// </summary>
        private void SetComboBoxValue(IDRAnglconi skseite, FIELD_ID type, DataListElement newValue)
        {
            
            if (skseite == null)
                return;

            if (type == FIELD_ID.DRANGLCONI_CONISITU_BODEN ||
                type == FIELD_ID.DRANGLCONI_CONISITU_NACH ||
                type == FIELD_ID.DRANGLCONI_CONISITU_VOR)
            {
                skseite.ConSitu = newValue.Key;
                DataChanged = true;
            }
        }


        /// <summary>
        /// Only sides accept checkbox writes; other types and non-FIELD_ID arguments throw
        /// NotSupportedException.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || !(fields is IDRAnglelem))       //erlaubten Typ userS[User]Fields abfragen
                throw new NotSupportedException();

            if (fields is IDRAnglelem)
                SetCheckBoxValue((IDRAnglelem)fields, fieldId.Value, newValue);
        }
        /// <summary>
        /// Updates the in-memory flag and raises the matching event with drawer.ElemId only when
        /// the flag becomes true. Clearing raises nothing, so ResetFirstEdge and ResetBaseEdge
        /// raise no events.
        /// </summary>
        private void SetCheckBoxValue(IDRAnglelem drawer, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.DRANGLELEM_FIRSTEDGE:
                    bFirstEdge = newValue;
                    if (newValue && selectfirstEdge != null)
                    {
                        selectfirstEdge(drawer.ElemId);
                    }
                    break;
                case FIELD_ID.DRANGLELEM_BASEEDGE:
                    bBaseEdge = newValue;
                    if (newValue && selectbaseedge!=null)
                    {
                        selectbaseedge(drawer.ElemId);
                    }
                    break;
                default:
                    break;
            }
        }
        //Wird ein einzelnes Item zurückgesetzt.
        //In dieser Funktion wird evtl. Abhängigkeiten zwischen den Properties verwaltet.
        public override void SetChange(bool value)
        {
            // The base state, DataChanged and the changed marker of every property view model all
            // receive the same value; with no properties yet only the first two are set.
            base.SetChange(value);
            DataChanged = value;
            if (Properties != null)
            {
                ElementManagerControl.ViewModel.PropertyGridViewModel.BasePropertyGridViewModel.IsChangedForAll(value, Properties.ToArray());
            }
        }
        /// <summary>
        /// Clears the base edge flag on this row unless its ElemId equals iElement, then makes the
        /// checkbox re-read it. Example: with iElement 2, a row with ElemId 5 is cleared and the
        /// row with ElemId 2 keeps its flag. Clearing with false raises no selectbaseedge event.
        /// </summary>
        public void ResetBaseEdge(int iElement)
        {
            if (_schubkastenseite != null &&
                _schubkastenseite.ElemId != iElement)
            {
                SetCheckBoxValue(_schubkastenseite, FIELD_ID.DRANGLELEM_BASEEDGE, false);
                _cbBaseEdge.RefreshValue();
            }
        }
        /// <summary>
        /// Same rule for the first edge flag and its checkbox.
        /// </summary>
        public void ResetFirstEdge(int iElement)
        {
            if (_schubkastenseite != null &&
                _schubkastenseite.ElemId != iElement)
            {
                SetCheckBoxValue(_schubkastenseite, FIELD_ID.DRANGLELEM_FIRSTEDGE, false);
                _cbFirstEdge.RefreshValue();
            }
        }

        //Save, SaveAs
        public void Save()
        {
            // A connection record is inserted only when its ConSitu holds non-whitespace text, so
            // blank records made by GetNewInstance are not stored. An empty Funct or Parttype on
            // the side becomes "N" or "S" before the insert; null values are left as they are.
            // DataChanged is cleared even when nothing was inserted.
            if (_verbindungboden != null && !string.IsNullOrWhiteSpace(_verbindungboden.ConSitu))
                _verbindungboden.Insert();
            if (_verbindungnachfolger != null && !string.IsNullOrWhiteSpace(_verbindungnachfolger.ConSitu))
                _verbindungnachfolger.Insert();
            if (_verbindungvorgaenger != null && !string.IsNullOrWhiteSpace(_verbindungvorgaenger.ConSitu))
                _verbindungvorgaenger.Insert();
            if (_schubkastenseite != null)
            {
                if (_schubkastenseite.Funct == "")
                    _schubkastenseite.Funct = "N";
                if (_schubkastenseite.Parttype == "")
                    _schubkastenseite.Parttype = "S";
                _schubkastenseite.Insert();
            }
            DataChanged = false;
        }
        public void SaveAs(string newName)
        {
            // Renames each record that will be stored to newName before inserting it, with the
            // same ConSitu and Funct/Parttype rules as Save. A null or empty name does nothing at
            // all and leaves DataChanged as it was.
            if (!string.IsNullOrEmpty(newName))
            {
                if (_verbindungboden != null && !string.IsNullOrWhiteSpace(_verbindungboden.ConSitu))
                {
                    _verbindungboden.Name = newName;
                    _verbindungboden.Insert();
                }
                if (_verbindungnachfolger != null && !string.IsNullOrWhiteSpace(_verbindungnachfolger.ConSitu))
                {
                    _verbindungnachfolger.Name = newName;
                    _verbindungnachfolger.Insert();
                }
                if (_verbindungvorgaenger != null && !string.IsNullOrWhiteSpace(_verbindungvorgaenger.ConSitu))
                {
                    _verbindungvorgaenger.Name = newName;
                    _verbindungvorgaenger.Insert();
                }
                if (_schubkastenseite != null)
                {
                    _schubkastenseite.Name = newName;
                    if (_schubkastenseite.Funct == "")
                        _schubkastenseite.Funct = "N";
                    if (_schubkastenseite.Parttype == "")
                        _schubkastenseite.Parttype = "S";
                    _schubkastenseite.Insert();
                }
                DataChanged = false;
            }
        }


        /// <summary>
        /// Starts navigation for a favourite combo box. The click is ignored unless the sender is a
        /// FavoriteComboBoxPropertyViewModel whose FavoriteType HistoryTranslation maps to an item
        /// type, and a message broker exists.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var propView = sender as FavoriteComboBoxPropertyViewModel;     //erlaubten Typ, der Sender im UserControl, abfragen
            SelectedObjItemType? currentType = propView != null ? HistoryTranslation.GetRight(propView.FavoriteType) : null;
            if (propView != null && currentType != null && _messageBroker != null)
            {
                string uniqueKey = string.Empty;
                // A leading '#' is stripped from the current value, e.g. "#AB12" becomes "AB12";
                // an empty value leaves the key empty. NewOne is set to true, and the sender
                // itself is passed as the callback handler.
                if (!string.IsNullOrEmpty(propView.Value))
                {
                    uniqueKey = propView.Value;
                    if (uniqueKey[0] == '#')
                    {
                        uniqueKey = uniqueKey.Substring(1);
                    }
                }

                var msg = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = propView,
                    CurrentType = currentType.Value,
                    FieldId = propView.FieldId,
                    FolderItem = uniqueKey,
                    NewOne = true
                };
                _messageBroker.TryReceive<INavigateItemMessage>(msg);
            }
        }

        // sucht die Properties mit bestimmter ID
        public BasePropertyViewModel FindPropertyViewModelElement<T>(T uniqId) where T : IComparable
        {
            // Searches Properties in order and returns the first element whose UniqueFieldId
            // compares equal to uniqId, or null when none does; elements without a unique id are
            // skipped.
            BasePropertyViewModel elem = null;
            foreach (var propView in Properties)
            {
                if (propView.UniqueFieldId != null && uniqId.CompareTo(propView.UniqueFieldId) == 0)
                {
                    elem = propView;
                    break;
                }
            }
            return elem;
        }
        /// <summary>
        /// Pushes a raw value into a property view model: variable text boxes receive it through
        /// ValueWithoutConversion, combo boxes select the item whose key equals it. If several
        /// items share that key the last one is selected; if none does, the selection stays. Other
        /// element types are ignored.
        /// </summary>
        private void SetValueWithoutConversion(BasePropertyViewModel elem, string newValue)
        {
            if (elem != null)
            {
                var numvariable = elem as NumVarTextBoxPropertyViewModel;
                if (numvariable != null)
                {
                    numvariable.ValueWithoutConversion = newValue;
                }
                else
                {
                    var combo = elem as ComboBoxPropertyViewModel;
                    if (combo != null)
                    {
                        DataListElement listElement = null;
                        foreach (var entry in combo.Items)
                        {
                            if (String.Compare(entry.Key, newValue) == 0)
                            {
                                listElement = entry;
                            }
                        }
                        if (listElement != null)
                        {
                            combo.SelectedItem = listElement;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Applies values from interactive controls to the matching grid properties. Each key is
        /// split at ']' and '.', and the fourth piece names the field, e.g. "a]b.c.TOPOFFFOR"
        /// splits into a, b, c and TOPOFFFOR. Keys with fewer than four pieces and names without a
        /// case, such as CPNAME or ELEMID, are skipped.
        /// </summary>
        public void SetDrawerParameters(params InteractiveControlProperty[] list)
        {
            BasePropertyViewModel elem = null;
           
            foreach (var item in list)
            {
                elem = null;
                string value = item.Key;
                string[] ss = value.Split(new char[2] { ']', '.' });
                
                if (ss.Length>3)
                {
                    value = ss[3];
                    switch (value)
                    {
                        case "BOTOFFFOR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_BOTOFFFOR);
                            break;
                        case "MANINFO":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_MANINFO);
                            break;
                        case "STARTTRIM":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_STARTTRIM);
                            break;
                        case "ENDTRIM":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_ENDTRIM);
                            break;
                        case "BOTTRIM":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_BOTTRIM);
                            break;
                        case "TOPOFFFOR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_TOPOFFFOR);
                            break;
                        case "STAOFFFOR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_STAOFFFOR);
                            break;
                        case "ENDOFFFOR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_ENDOFFFOR);
                            break;
                        case "INSETFOR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_INSETFOR);
                            break;
                        case "BSHOFFFOR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_BSHOFFFOR);
                            break;
                        case "STATRVAR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_STATRVAR);
                            break;
                        case "ENDTRVAR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_ENDTRVAR);
                            break;
                        case "BOTTRVAR":
                            elem = FindPropertyViewModelElement(FIELD_ID.DRANGLELEM_BOTTRVAR);
                            break;

                        default:
                            break;
                    }
                    if (elem != null)
                    {
                        SetValueWithoutConversion(elem, item.Value.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Builds the add and remove menu entries on the first call and reuses them afterwards, so
        /// the sender of later calls does not change them. Concat is deferred, so the joined items
        /// are enumerated each time the result is.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                _contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender)
                    .Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
            }

            return _contextMenu;
        }

        /// <summary>
        /// The command is created on first access and reused; executing it only raises OnAddNewRow.
        /// </summary>
        public RelayCommand AddNewRowCommand
        {
            get {
                return _addNewRowCommand ??
                    (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));
            }
        }
        private void AddNewRowCommandMethod(object param)
        {
            if (OnAddNewRow != null)
            {
                OnAddNewRow(sender: this, e: EventArgs.Empty);
            }
        }
        /// <summary>
        /// Same lazily created single instance for removal; executing it only raises OnRemoveRow.
        /// </summary>
        public RelayCommand RemoveRowCommand
        {
            get
            {
                return _removeRowCommand??
                    (_removeRowCommand=new RelayCommand(RemoveRowCommandMethod));
            }
        }
        private void RemoveRowCommandMethod(object param)
        {
            if (OnRemoveRow != null)
            {
                OnRemoveRow(sender: this, e: EventArgs.Empty);
            }
        }

        #endregion
        #region Datamember
        //Public
        //Für DRAngltrimelement
        private ObservableCollection<DataListElement> _kanteUebergangList;

        //Favoritenlisten
        public GridFavoriteEditableComboBoxPropertyViewModel SeiteCPNameControl { get; set; }
        /// <summary>
        /// The two favourite controls are created in CreateControls and released in Deinitialize,
        /// which also unsubscribes their button events.
        /// </summary>
        public GridFavoriteEditableComboBoxPropertyViewModel SeiteIdentControl { get; set; }

        //Private
        //Unsichtbare Einträge
        private IDRAnglconi _verbindungvorgaenger;
        /// <summary>
        /// One connection record per kind, picked or created in the constructor; they stay null
        /// when no list was given, and Save inserts only those with a non-blank ConSitu.
        /// </summary>
        private IDRAnglconi _verbindungnachfolger;
        private IDRAnglconi _verbindungboden;
        /// <summary>
        /// The side this row edits; the side-bound property view models and the favourite controls
        /// were all created with this reference.
        /// </summary>
        private IDRAnglelem _schubkastenseite;

        //Property Model für Übermaß variable
        NumVarTextBoxPropertyViewModel _varuebergangvorgaenger;
        /// <summary>
        /// Variable trim text boxes set by CreateProperies, whose visibility GetComboBoxValue
        /// toggles from the reab flags.
        /// </summary>
        NumVarTextBoxPropertyViewModel _varuebergangnachfolger;
        NumVarTextBoxPropertyViewModel _varuebergangboden;

        /// <summary>
        /// Context menu items cached on the first GetMenuItems call.
        /// </summary>
        IEnumerable<object> _contextMenu;
        RelayCommand _addNewRowCommand;
        RelayCommand _removeRowCommand;

        /// <summary>
        /// Edge checkboxes kept so ResetFirstEdge and ResetBaseEdge can call RefreshValue after
        /// clearing a flag.
        /// </summary>
        private CheckBoxPropertyViewModel _cbFirstEdge;
        private CheckBoxPropertyViewModel _cbBaseEdge;
        #endregion
    }
}

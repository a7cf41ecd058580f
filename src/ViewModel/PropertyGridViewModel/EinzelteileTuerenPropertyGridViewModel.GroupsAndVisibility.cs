/*
 * Builds the property groups of the door editing page and switches their fields on or off by door
 * type. FillGroupPropertyAuspragung, FillGroupPropertyKonstruktion, FillGroupPropertySchlagleiste
 * and FillGroupPropertyVerbinder create each group's fields from the door, its leaf relations and
 * its connector records. They keep the fields that later change visibility in instance fields and
 * lists. ChangeVisibilities then reads the door through IsKlappe and IsDoppeltuer and toggles
 * those stored fields, so it only affects fields that a Fill method has already created. saveInfo
 * writes the manufacturing info fields back into a door.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    using System.Collections.Generic;
    using System.Linq;
    using ElementManagerControl.HelperClassen;
    using ElementManagerControl.ViewModel.InteractiveControls;
    using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
    using EnumShare;
    using imos.Data.Model.Basisdaten;
    using WPFFramework.HelperClassen;
    using WPFFramework.ViewModel;

    /// <summary>
    /// The groups of the door page (characteristics, construction, stop strip, connectors, article
    /// XML), its two preview controls and the door-type rules that the images and visibilities use.
    /// </summary>
    public partial class EinzelteileTuerenPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// The TYPE key under which the connectors of a door are kept in CPCONNPRIM and CPCONNLIST
        /// (the part page keeps those of a part under 3).
        /// </summary>
        private const int CONECTOR_TYPE = 1;

        /// <summary>The connector zones of one leaf, in the order of the connector list rows.</summary>
        private static readonly FIELD_ID[] VerbinderzonenLinks =
        {
            FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_OBEN,
            FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_UNTEN,
            FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_INNENBEREICH,
            FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_ANSCHLAG
        };

        /// <summary>
        /// The right leaf's zones are listed in the same order as the left leaf's, so one zone
        /// index selects the matching zone on either leaf. FillGroupPropertyVerbinder uses the left
        /// array's length as the modulus for both arrays, so the two must stay the same length.
        /// </summary>
        private static readonly FIELD_ID[] VerbinderzonenRechts =
        {
            FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_OBEN,
            FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_UNTEN,
            FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_INNENBEREICH,
            FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_ANSCHLAG
        };

        /// <summary>
        /// Holds the preset dimension fields of the single door or flap. AddVorgabemasse fills it,
        /// and FillGroupPropertyAuspragung clears it first so that a rebuilt group does not keep
        /// fields from an earlier build.
        /// </summary>
        private readonly List<BasePropertyViewModel> _vorgabemassEinzeltuer = new List<BasePropertyViewModel>();
        /// <summary>
        /// Holds the per-leaf part combo boxes and their preset dimensions, which are shown only
        /// for a double door.
        /// </summary>
        private readonly List<BasePropertyViewModel> _vorgabemassDoppeltuer = new List<BasePropertyViewModel>();
        /// <summary>
        /// Holds the connector fields of the right leaf's zones. ChangeVisibilities hides them
        /// unless the door is a double door.
        /// </summary>
        private readonly List<BasePropertyViewModel> _verbinderTuerRechts = new List<BasePropertyViewModel>();

        /// <summary>
        /// der mittlere imagepainter GUI
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            // The top control is stored in _interactiveControl, a backing field whose name does
            // not match the property.
            get { return _interactiveControl; }
            set
            {
                // The setter raises the change notification on every assignment. The bottom
                // control goes through SetProperty instead.
                _interactiveControl = value;
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        /// <summary>
        /// Die grafische Darstellung der eigenschaft unten.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set { SetProperty(ref _interactiveControlBottom, value, () => InteractiveControlBottom); }
        }

        /// <summary>
        /// Liefert den Status der Datenbank zurück
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // The status starts with no flags set, and write protection is the only flag this
            // method can add.
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            // Records flagged as system data are reported as write-protected.
            if (_door != null && _door.Sys == true)
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;

            return status;
        }

        /// <summary>
        /// Ausprägung: the kind of door, the part of each leaf with its preset dimensions, the
        /// texts and the manufacturing infos.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyAuspragung()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            // Both visibility lists are emptied before the group is rebuilt, so ChangeVisibilities
            // acts only on the fields of the current build.
            _vorgabemassEinzeltuer.Clear();
            _vorgabemassDoppeltuer.Clear();

            // Without a door, the group has only its label and image, and the stored field
            // references keep whatever they held before.
            if (_door != null)
            {
                _auspraegungTuerAusfuehrung = CreateComboBox(5237, "Ausführung", FIELD_ID.AUSPRAEGUNG_TUER_AUSFUEHRUNG, _door, _dataList.GetList(IMOSDATALIST_TYPE.TUERAUSFUEHRUNG));
                group.Properties.Add(_auspraegungTuerAusfuehrung);

                // All fields for the single part and the left leaf bind to Tuer_L. If there is no
                // left leaf, none of them are created, and _bauteilAuspragung and _massZ keep
                // their earlier values.
                if (_doorRelations != null && _doorRelations.Tuer_L != null)
                {
                    // A single door or flap has one part, a double door one part per leaf; both
                    // are kept on the leaves.
                    _bauteilAuspragung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.AUSPRAEGUNG_TUER_BAUTEILAUSPRAEGUNG, _doorRelations.Tuer_L, FavoriteListType.KMS);
                    group.Properties.Add(_bauteilAuspragung);
                    // The single-door dimensions read from _bauteilLinke, the same part as the
                    // left leaf's dimensions below. Only the visibility list they join is
                    // different.
                    _massZ = AddVorgabemasse(group, _vorgabemassEinzeltuer, "", FIELD_ID.VORGABEMASS_X, FIELD_ID.VORGABEMASS_Y, FIELD_ID.VORGABEMASS_Z, _bauteilLinke);

                    _auspraegungTuerlinksBauteilauspraegung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.AUSPRAEGUNG_TUERLINKS_BAUTEILAUSPRAEGUNG, _doorRelations.Tuer_L, FavoriteListType.KMS);
                    _auspraegungTuerlinksBauteilauspraegung.Label += " " + Translate(505, "Links");
                    group.Properties.Add(_auspraegungTuerlinksBauteilauspraegung);
                    // The left part combo joins the double-door list ahead of its dimensions, so
                    // it is shown and hidden together with them.
                    _vorgabemassDoppeltuer.Add(_auspraegungTuerlinksBauteilauspraegung);
                    _massLinkeZ = AddVorgabemasse(group, _vorgabemassDoppeltuer, " " + Translate(505, "Links"), FIELD_ID.VORGABEMASS_LINKE_X, FIELD_ID.VORGABEMASS_LINKE_Y, FIELD_ID.VORGABEMASS_LINKE_Z, _bauteilLinke);
                }

                // The right leaf's part and dimensions come from Tuer_R and _bauteilRechte. When
                // Tuer_R is null, the double-door list holds only the left leaf's fields.
                if (_doorRelations != null && _doorRelations.Tuer_R != null)
                {
                    _auspraegungTuerrechtsBauteilauspraegung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.AUSPRAEGUNG_TUERRECHTS_BAUTEILAUSPRAEGUNG, _doorRelations.Tuer_R, FavoriteListType.KMS);
                    _auspraegungTuerrechtsBauteilauspraegung.Label += " " + Translate(154, "Rechts");
                    group.Properties.Add(_auspraegungTuerrechtsBauteilauspraegung);
                    _vorgabemassDoppeltuer.Add(_auspraegungTuerrechtsBauteilauspraegung);
                    _massRechteZ = AddVorgabemasse(group, _vorgabemassDoppeltuer, " " + Translate(154, "Rechts"), FIELD_ID.VORGABEMASS_RECHTE_X, FIELD_ID.VORGABEMASS_RECHTE_Y, FIELD_ID.VORGABEMASS_RECHTE_Z, _bauteilRechte);
                }

                group.Properties.Add(CreateTextBox(1220, "Beschreibung", FIELD_ID.AUSPRAEGUNG_BESCHREIBUNGSTEXT, _door));
                group.Properties.Add(CreateTextBox(5102, "Bauteilinfo", FIELD_ID.AUSPRAEGUNG_BAUTEILINFO, _door));

                // The manufacturing info is one for the door, or one per leaf when the door keeps
                // them apart.
                _infoEnable = CreateCheckBox(19774, "Fertigungsinformationen links/rechts getrennt", FIELD_ID.INFO_ENABLE, _door);
                group.Properties.Add(_infoEnable);
                // This left info field (INFO_LINKS) is the one that saveInfo always copies into
                // CpInfo.
                _infoSatz1 = CreateFavoriteEditableComboBox(7190, "Fertigungsinformationen", FIELD_ID.INFO_LINKS, _door, FavoriteListType.KONINFO);
                group.Properties.Add(_infoSatz1);
                // ChangeVisibilities shows the right info only for a double door whose Sep_InfoLR
                // is "1".
                _infoSatz2 = CreateFavoriteEditableComboBox(7190, "Fertigungsinformationen", FIELD_ID.INFO_RECHTS, _door, FavoriteListType.KONINFO);
                _infoSatz2.Label += " " + Translate(154, "Rechts");
                group.Properties.Add(_infoSatz2);
            }

            return group;
        }

        /// <summary>The three preset dimensions of a leaf's part; returns the Z field.</summary>
        private NumTextBoxPropertyViewModel AddVorgabemasse(GroupPropertyViewModel group, List<BasePropertyViewModel> visibilityList, string suffix, FIELD_ID x, FIELD_ID y, FIELD_ID z, imos.Data.Model.Bauteile.Kms kms)
        {
            NumTextBoxPropertyViewModel massZ = null;
            // The tuples run X, Y, Z in that order, so massZ ends up as the Z field. For example,
            // a suffix of " Links" produces the labels "Vorgabemaß X Links" through "Vorgabemaß Z
            // Links".
            foreach (var (fieldId, label) in new[] { (x, "Vorgabemaß X"), (y, "Vorgabemaß Y"), (z, "Vorgabemaß Z") })
            {
                NumTextBoxPropertyViewModel field = CreateNumTextBox(0, label + suffix, fieldId, kms);
                // Every preset dimension field is created disabled, so these values are shown here
                // but cannot be edited.
                field.Enabled = false;
                group.Properties.Add(field);
                // Each field also goes into the caller's list, so ChangeVisibilities can show or
                // hide the three fields as one set.
                visibilityList.Add(field);
                massZ = field;
            }
            return massZ;
        }

        /// <summary>
        /// Konstruktion: construction kind, hinge side, squaring, indents, joint, groove
        /// inheritance and the overhangs of the door.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyKonstruktion()
        {
            // Unlike the first group, this group is kept in _konstruktion as well as being
            // returned.
            _konstruktion = new GroupPropertyViewModel();
            _konstruktion.Label = Translate(1353, "Konstruktion");
            _konstruktion.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_door != null)
            {
                _konstruktion_konstruktion = CreateComboBox(1353, "Konstruktion", FIELD_ID.KONSTRUKTION_KONSTRUKTION, _door, _dataList.GetList(IMOSDATALIST_TYPE.KONSTRART_TUER));
                _konstruktion.Properties.Add(_konstruktion_konstruktion);
                // Both hinge-side combos are always added. ChangeVisibilities shows the flap one
                // only for a flap and the door one only for a single door, and GetDoorImage gives
                // both the same DJoin-based picture.
                _konstruktionAnschlagklappe = CreateComboBox(9034, "Anschlag", FIELD_ID.KONSTRUKTION_ANSCHLAGKLAPPE, _door, _dataList.GetList(IMOSDATALIST_TYPE.ANSCHLAG_KLAPPE));
                _konstruktion.Properties.Add(_konstruktionAnschlagklappe);
                _konstruktionAnschlag = CreateComboBox(9034, "Anschlag", FIELD_ID.KONSTRUKTION_ANSCHLAG, _door, _dataList.GetList(IMOSDATALIST_TYPE.ANSCHLAG_TUER));
                _konstruktion.Properties.Add(_konstruktionAnschlag);
                // ChangeVisibilities shows this flag only for a door that is not a flap and has a
                // Nod of 1.
                _konstruktionIsFiller = CreateCheckBox(0, "Tür als Blende", FIELD_ID.IS_FILLER, _door);
                _konstruktion.Properties.Add(_konstruktionIsFiller);

                _konstruktion.Properties.Add(CreateCheckBox(0, "rechtwinklig", FIELD_ID.KONSTRUKTION_RECHTW, _door));
                _konstruktionRechtwRechtwbezug = CreateComboBox(10715, "Ausrichtung rechtwinkelig zu", FIELD_ID.KONSTRUKTION_RECHTW_RECHTWBEZUG, _door, _dataList.GetList(IMOSDATALIST_TYPE.RECHTWBEZUG_TUER));
                _konstruktion.Properties.Add(_konstruktionRechtwRechtwbezug);
                _konstruktionRechtwPosbezug = CreateComboBox(0, "Positionsbezug", FIELD_ID.KONSTRUKTION_RECHTW_POSBEZUG, _door, _dataList.GetList(IMOSDATALIST_TYPE.POSBEZUG_TUER));
                _konstruktion.Properties.Add(_konstruktionRechtwPosbezug);
                _konstruktion.Properties.Add(CreateCheckBox(9048, "Frontabwicklung aktiv", FIELD_ID.KONSTRUKTION_FRONTABWICKLUNGAKTIV, _door));

                // An empty entry is placed between the squaring fields and the indent fields. A
                // second empty entry, further down, separates the overhangs.
                _konstruktion.Properties.Add(new EmptyPropertyViewModel());
                _konstruktionEinrueckungLinks = CreateNumVarTextBox(9051, "Einrückung", FIELD_ID.KONSTRUKTION_EINRUECKUNG_LINKS, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _konstruktion.Properties.Add(_konstruktionEinrueckungLinks);
                _konstruktion.Properties.Add(CreateCheckBox(0, "Einrückung rechts abweichend", FIELD_ID.KONSTRUKTION_EINRUECKUNG_RECHTSABWEICHEND, _door));
                // The right indent is shown only for a double door whose right indent differs from
                // the left one, as judged by IsEinrueckungLRUnterschiedlich.
                _konstruktionEinrueckungRechts = CreateNumVarTextBox(9051, "Einrückung", FIELD_ID.KONSTRUKTION_EINRUECKUNG_RECHTS, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _konstruktionEinrueckungRechts.Label += " " + Translate(154, "Rechts");
                _konstruktion.Properties.Add(_konstruktionEinrueckungRechts);
                _konstrPlusBauteildickeCheckBoxVM = CreateCheckBox(19777, "Einrückung plus Bauteildicke", FIELD_ID.KONSTRUKTION_EINRUECKUNG_BAUTEILSTAERKEEINBEZIEHEN, _door);
                _konstruktion.Properties.Add(_konstrPlusBauteildickeCheckBoxVM);
                // The centre joint and its arrangement are shown only for a double door.
                _konstruktionEinrueckungFuge = CreateNumVarTextBox(10348, "Mittelfuge", FIELD_ID.KONSTRUKTION_EINRUECKUNG_FUGE, _door);
                _konstruktion.Properties.Add(_konstruktionEinrueckungFuge);
                _konstruktionEinrueckungFugeAnordnung = CreateComboBox(0, "Anordnung Fuge", FIELD_ID.KONSTRUKTION_EINRUECKUNG_FUGE_ANORDNUNG, _door, _dataList.GetList(IMOSDATALIST_TYPE.ANORDNUNGFUGE_TUER));
                _konstruktion.Properties.Add(_konstruktionEinrueckungFugeAnordnung);
                _konstruktion.Properties.Add(CreateComboBox(0, "Position Verbinder", FIELD_ID.KONSTRUKTION_EINRUECKUNG_POSVERBINDER, _door, _dataList.GetList(IMOSDATALIST_TYPE.POSVERBINDER_TUER)));
                _nutvererbung = CreateFavoriteEditableComboBox(5336, "Nutvererbung", FIELD_ID.KONSTRUKTION_NUTVERERBUNGAKTIV_NUTVERERBUNGNAME, _door, FavoriteListType.NUT_JOINT);
                _konstruktion.Properties.Add(_nutvererbung);

                _konstruktion.Properties.Add(new EmptyPropertyViewModel());
                _ueberstandOben = CreateNumVarTextBox(0, "Überstand oben", FIELD_ID.UEBERSTAENDE_TUER_OBEN, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _konstruktion.Properties.Add(_ueberstandOben);
                _ueberstandUnten = CreateNumVarTextBox(0, "Überstand unten", FIELD_ID.UEBERSTAENDE_TUER_UNTEN, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _konstruktion.Properties.Add(_ueberstandUnten);
                _ueberstandAnschlagseite = CreateNumVarTextBox(0, "Überstand Anschlagseite", FIELD_ID.UEBERSTAENDE_TUER_ANSCHL, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _konstruktion.Properties.Add(_ueberstandAnschlagseite);
                _ueberstandAufschlagseite = CreateNumVarTextBox(0, "Überstand Aufschlagseite", FIELD_ID.UEBERSTAENDE_TUER_AUFSCHL, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _konstruktion.Properties.Add(_ueberstandAufschlagseite);
            }

            return _konstruktion;
        }

        /// <summary>
        /// Schlagleiste: the stop strip between the two leaves of a double door.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertySchlagleiste()
        {
            // The group is kept in _groupSchlagleiste so that ChangeVisibilities can hide the
            // whole group for anything other than a double door.
            _groupSchlagleiste = new GroupPropertyViewModel();
            _groupSchlagleiste.Label = Translate(0, "Schlagleiste");
            _groupSchlagleiste.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

            if (_door != null)
            {
                _bauteilAuspragungSchlagleiste = CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.SCHLAGLEISTE_BAUTEILAUSPRAEGUNG, _door, FavoriteListType.KMS);
                _groupSchlagleiste.Properties.Add(_bauteilAuspragungSchlagleiste);
                _nutvererbungSchlagleiste = CreateFavoriteEditableComboBox(5336, "Nutvererbung", FIELD_ID.SCHLAGLEISTE_NUTVERERBUNG, _door, FavoriteListType.NUT_JOINT);
                _groupSchlagleiste.Properties.Add(_nutvererbungSchlagleiste);
                // The mounting side's preview picture follows SL_Links in GetDoorImage.
                _befestigung = CreateComboBox(0, "Befestigung", FIELD_ID.SCHLAGLEISTE_BEFESTIGUNG, _door, _dataList.GetList(IMOSDATALIST_TYPE.LINKS_RECHTS));
                _groupSchlagleiste.Properties.Add(_befestigung);
                // The installation side's preview picture follows SL_AussenE in GetDoorImage.
                _einbauseite = CreateComboBox(0, "Einbauseite", FIELD_ID.SCHLAGLEISTE_EINBAUSEITE, _door, _dataList.GetList(IMOSDATALIST_TYPE.INNEN_AUSSEN));
                _groupSchlagleiste.Properties.Add(_einbauseite);
                _breite = CreateNumVarTextBox(0, "Breite", FIELD_ID.SCHLAGLEISTE_BREITE, _door);
                _groupSchlagleiste.Properties.Add(_breite);
                _auflage = CreateNumVarTextBox(0, "Auflage", FIELD_ID.SCHLAGLEISTE_AUFLAGE, _door);
                _groupSchlagleiste.Properties.Add(_auflage);
                _abstandoben = CreateNumVarTextBox(9057, "Abstand oben", FIELD_ID.SCHLAGLEISTE_ABSTAND_OBEN, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _groupSchlagleiste.Properties.Add(_abstandoben);
                _abstandunten = CreateNumVarTextBox(9058, "Abstand unten", FIELD_ID.SCHLAGLEISTE_ABSTAND_UNTEN, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _groupSchlagleiste.Properties.Add(_abstandunten);
                _tiefenversatz = CreateNumVarTextBox(0, "Tiefenversatz", FIELD_ID.SCHLAGLEISTE_TIEFENVERSATZ, _door, NumBasePropertyViewModel.CONV_TYPE.NEGFLOAT);
                _groupSchlagleiste.Properties.Add(_tiefenversatz);
            }

            return _groupSchlagleiste;
        }

        /// <summary>
        /// Verbinder: one connector per zone of each leaf (the rows of the connector list), the
        /// dampers of the leaves and the one-connector situation.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyVerbinder()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(9016, "Verbinder");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_VERBINDER);

            // The list is cleared before it is refilled, so it holds only the right-leaf fields of
            // this build.
            _verbinderTuerRechts.Clear();

            // The connection-situation check box binds to the primary connector record and is left
            // out when there is no such record.
            if (_cpConnprim != null)
            {
                _verbindungssituationCheckBox = CreateCheckBox(5754, "Verbindungssituation", FIELD_ID.VERBINDUNGSSITUATION_CHECK, _cpConnprim);
                group.Properties.Add(_verbindungssituationCheckBox);
            }

            // The labels are indexed in the same order as the zone arrays: top, bottom, inner
            // area, hinge side.
            string[] zoneLabels = { Translate(153, "oben"), Translate(752, "unten"), Translate(0, "Innenbereich"), Translate(9038, "Anschlagseite") };
            // The connectors are copied into a list so that rows can be read by index. A null
            // connector set produces no connector fields.
            List<ICPConnlist> connectors = _cpConnlist?.ToList() ?? new List<ICPConnlist>();
            // The rows are the zones of the left leaf first, then those of the right leaf.
            for (int i = 0; i < connectors.Count && i < VerbinderzonenLinks.Length + VerbinderzonenRechts.Length; i++)
            {
                // For example, i = 5 gives rechts = true because 5 >= 4, and zone = 1. That
                // selects VERBINDER_TUERRECHTS_VERBINDERZONE_UNTEN with the label "Rechts unten".
                bool rechts = i >= VerbinderzonenLinks.Length;
                int zone = i % VerbinderzonenLinks.Length;
                FIELD_ID fieldId = rechts ? VerbinderzonenRechts[zone] : VerbinderzonenLinks[zone];
                string label = (rechts ? Translate(154, "Rechts") : Translate(505, "Links")) + " " + zoneLabels[zone];
                // Each field binds to its own connector record rather than to the door. This
                // overload takes no translation number.
                FavoriteEditableComboBoxPropertyViewModel field = CreateFavoriteEditableComboBox(label, fieldId, connectors[i], FavoriteListType.Verbinder);
                field.FieldId = fieldId.ToString();
                group.Properties.Add(field);
                // Only right-leaf fields are collected. The left leaf's connector fields stay
                // visible for every door type.
                if (rechts)
                    _verbinderTuerRechts.Add(field);
            }

            // All damper fields need the door relations. The combined damper binds to the
            // relations object itself, and the per-leaf dampers bind to the leaves.
            if (_doorRelations != null)
            {
                group.Properties.Add(new EmptyPropertyViewModel());
                // ChangeVisibilities never changes this combined damper field, so it stays visible
                // for every door type.
                _verbinderDaempferLinksRechts = CreateFavoriteEditableComboBox(0, "Dämpfer", FIELD_ID.VERBINDER_DAEMPFER_LINKS_RECHTS, _doorRelations, FavoriteListType.Verbinder);
                group.Properties.Add(_verbinderDaempferLinksRechts);
                if (_doorRelations.Tuer_L != null)
                {
                    _verbinderDaempferLinks = CreateFavoriteEditableComboBox(0, "Dämpfer", FIELD_ID.VERBINDER_DAEMPFER_LINKS, _doorRelations.Tuer_L, FavoriteListType.Verbinder);
                    _verbinderDaempferLinks.Label += " " + Translate(505, "Links");
                    group.Properties.Add(_verbinderDaempferLinks);
                }
                if (_doorRelations.Tuer_R != null)
                {
                    _verbinderDaempferRechts = CreateFavoriteEditableComboBox(0, "Dämpfer", FIELD_ID.VERBINDER_DAEMPFER_RECHTS, _doorRelations.Tuer_R, FavoriteListType.Verbinder);
                    _verbinderDaempferRechts.Label += " " + Translate(154, "Rechts");
                    group.Properties.Add(_verbinderDaempferRechts);
                }
            }

            return group;
        }

        /// <summary>
        /// _door.Name is read directly, so this needs a loaded door.
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            // Article XML data is keyed by the door name, which is why SaveAs and DeleteData pass
            // the name.
            return new ArticleXmlItemGroupPropertyViewModel(IMOSVARIABLELIST_TYPE.CABDOOR, _door.Name);
        }

        /// <summary>
        /// Shows the fields that the kind of door uses: a flap its flap hinge side, a single door
        /// its hinge side and one part, a double door a part, handles, joint and stop strip per
        /// leaf.
        /// </summary>
        private void ChangeVisibilities(IDoor door)
        {
            // Without a door, every visibility stays as it was.
            if (door == null)
                return;

            // Example: TuerKlappe 0 with Nod 2 is a double door, so the leaf parts and the stop
            // strip are shown. TuerKlappe 1 with Nod 2 is a flap and shows the flap hinge side.
            bool klappe = IsKlappe(door);
            bool doppeltuer = IsDoppeltuer(door);

            SetVisible(_konstruktionAnschlagklappe, klappe);
            // A double door shows neither hinge-side combo.
            SetVisible(_konstruktionAnschlag, !klappe && !doppeltuer);
            // Validate_Is_Filler keeps the filler flag only for a single door.
            SetVisible(_konstruktionIsFiller, !klappe && door.Nod == 1);

            SetVisible(_bauteilAuspragung, !doppeltuer);
            // The two preset lists are toggled as opposites. A single door or flap sees the shared
            // dimensions once, and a double door sees them once per leaf.
            _vorgabemassEinzeltuer.ForEach(p => p.IsVisible = !doppeltuer);
            _vorgabemassDoppeltuer.ForEach(p => p.IsVisible = doppeltuer);

            // Example: FrontDistR 0 with an empty SFrontDisR keeps the right indent hidden, while
            // FrontDistR 5 shows it on a double door.
            SetVisible(_konstruktionEinrueckungRechts, doppeltuer && IsEinrueckungLRUnterschiedlich(door));
            SetVisible(_konstruktionEinrueckungFuge, doppeltuer);
            SetVisible(_konstruktionEinrueckungFugeAnordnung, doppeltuer);
            SetVisible(_groupSchlagleiste, doppeltuer);

            SetVisible(_infoEnable, doppeltuer);
            // Only the exact string "1" shows the right info. Any other value, including null,
            // hides it.
            SetVisible(_infoSatz2, doppeltuer && _door.Sep_InfoLR == "1");

            // The plain handle fields are shown for flaps and single doors, and the per-leaf
            // handle fields only for double doors.
            foreach (var griff in new[] { _griffGriffkp1, _griffGriffkp2, _griffGriffkp3 })
                SetVisible(griff, !doppeltuer);
            foreach (var griff in new[] { _griffTuerlinksGriffkp1, _griffTuerlinksGriffkp2, _griffTuerlinksGriffkp3, _griffTuerRechtsGriffkp1, _griffTuerRechtsGriffkp2, _griffTuerRechtsGriffkp3 })
                SetVisible(griff, doppeltuer);

            // The right leaf's connectors and both per-leaf dampers appear only for a double door.
            _verbinderTuerRechts.ForEach(p => p.IsVisible = doppeltuer);
            SetVisible(_verbinderDaempferLinks, doppeltuer);
            SetVisible(_verbinderDaempferRechts, doppeltuer);
        }

        private static void SetVisible(BasePropertyViewModel property, bool visible)
        {
            // The null check lets ChangeVisibilities run when a group has not created a field, for
            // example when it was built without a door.
            if (property != null)
                property.IsVisible = visible;
        }

        /// <summary>
        /// The name of a leaf of the door: the door's name with _L for the left and _R for the
        /// right leaf.
        /// </summary>
        private static string CreateNameTuer(string doorName, bool left)
        {
            return doorName + (left ? "_L" : "_R");
        }

        /// <summary>
        /// Takes the manufacturing infos of the grid into the door: the right info is the left one
        /// unless the door keeps them apart.
        /// </summary>
        private void saveInfo(Door door)
        {
            // Nothing is written unless the info group has been built.
            if (door == null || _infoSatz1 == null)
                return;

            // A null combo value is stored as an empty string.
            door.CpInfo = _infoSatz1.Value ?? string.Empty;
            // Example: with Sep_InfoLR "1" and a right value of "B", CpInfoR becomes "B". With any
            // other flag, or without a right field, CpInfoR copies CpInfo, so a right value typed
            // while the flag was off is not stored.
            if (door.Sep_InfoLR == "1" && _infoSatz2 != null)
                door.CpInfoR = _infoSatz2.Value ?? string.Empty;
            else
                door.CpInfoR = door.CpInfo;
        }

        /// <summary>A flap is every door whose TuerKlappe is not 0.</summary>
        private bool IsKlappe(IDoor door)
        {
            // Any nonzero TuerKlappe takes precedence over Nod, so a flap with Nod 2 is still a
            // flap.
            return door.TuerKlappe != 0;
        }

        /// <summary>A double door is a door (not a flap) with two leaves.</summary>
        private bool IsDoppeltuer(IDoor door)
        {
            // A Nod of 3 or more is not a double door, so ChangeVisibilities treats such a door
            // like a single door but hides the filler flag.
            return !IsKlappe(door) && door.Nod == 2;
        }

        /// <summary>The joint of a double door sits in the middle (0 of ANORDNUNGFUGE_TUER) rather than giving both leaves the same width.</summary>
        private bool IsDoppeltuerFugeMittig(IDoor door)
        {
            // A LRSameSize that is null, empty or "0" counts as a centred joint, and "1" counts as
            // equal widths. The result is always false for a door that is not a double door.
            return IsDoppeltuer(door) && (string.IsNullOrEmpty(door.LRSameSize) || door.LRSameSize == "0");
        }

        /// <summary>The right indent differs from the left one when it is set apart, as a value or a formula.</summary>
        private bool IsEinrueckungLRUnterschiedlich(IDoor door)
        {
            // Example: with FrontDistR 0 and SFrontDis and SFrontDisR both "a", the result is
            // false. If SFrontDisR is "b", it is true. An empty SFrontDisR gives false whatever
            // SFrontDis holds.
            return door.FrontDistR != 0 || (!string.IsNullOrEmpty(door.SFrontDisR) && door.SFrontDisR != door.SFrontDis);
        }

        /// <summary>The value of the kind-of-door combo box (TUERAUSFUEHRUNG): 0 flap, 1 single door, 2 double door.</summary>
        private int getDoorType()
        {
            // Having no door gives 0, the same value as a flap.
            if (_door == null)
                return 0;
            // For a non-flap door, Nod is returned unchanged, so a door with three leaves gives 3.
            return IsKlappe(_door) ? 0 : _door.Nod;
        }
    }
}

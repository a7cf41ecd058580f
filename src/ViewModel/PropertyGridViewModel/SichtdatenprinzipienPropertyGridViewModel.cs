/*
 * Builds and backs a property grid for editing one Design record: it loads the record by name,
 * sorts its fields into three groups plus a used-by group, and maps each grid row back to the
 * record's columns. Each row is tagged with a private FIELD_ID value, and the overridden generic
 * getter and setter hooks switch on that tag to read or write the matching Design property.
 * CreateProperies builds the rows first and keeps references to the dependent ones, so the
 * checkbox setters can later change their Enabled state. Changes reach storage only through
 * SaveData or SaveAs.
 */
namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Media;

    using ElementManagerControl.HelperClassen;
    using ElementManagerControl.Services.Message;
    using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
    using EnumShare;
    using imos.Data;
    using imos.Data.Model.Basisdaten;
    using imos.MVVMHelper;
    using WPFFramework.HelperClassen;
    using WPFFramework.ViewModel;

    /// <summary>
    /// Property grid view model for a single Design. _design is the record every row reads from and
    /// writes to, and it stays null until FillPropertyGrid or GetMainDataBaseItem sets it.
    /// </summary>
    public class SichtdatenprinzipienPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Fields

        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Source of the entries for the Fugenausrichtung combo box, read each time the search
        /// group is built.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Holds the first group built by CreateProperies. FillGroupProperty_Aufschlagend creates a
        /// new group on every rebuild, stores it here and returns this reference.
        /// </summary>
        private GroupPropertyViewModel _groupAufschlagend;
        /// <summary>
        /// Checkboxes whose setters change the Enabled state of the five inset or lay-on value rows
        /// that follow them. The references are replaced on every rebuild.
        /// </summary>
        private CheckBoxPropertyViewModel _checkBoxEinschlagend;
        private CheckBoxPropertyViewModel _checkBoxAufliegend;
        /// <summary>
        /// Groove combo box, kept in a field so its FieldId can be set before it is added to the
        /// search group.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _nutvererbung;
        /// <summary>
        /// The record being edited. It is replaced on every FillPropertyGrid call, the rows are
        /// created with it as their data object, and the update helpers read it directly.
        /// </summary>
        protected Design _design;

        /// <summary>
        /// Socket dimension rows, enabled only while Socket equals 1. updateSocket refreshes all
        /// three.
        /// </summary>
        private BasePropertyViewModel _propHeightSocket;
        private BasePropertyViewModel _propDepthSocketFront;
        private BasePropertyViewModel _propDepthSocketBack;

        /// <summary>
        /// Lay-on value rows, enabled only while Onequallay is false. updateAufliegend refreshes
        /// all five.
        /// </summary>
        private BasePropertyViewModel _propAufliegendOben;
        private BasePropertyViewModel _propAufliegendUnten;
        private BasePropertyViewModel _propAufliegendLinks;
        private BasePropertyViewModel _propAufliegendRechts;
        private BasePropertyViewModel _propAufliegendDiagonal;

        /// <summary>
        /// Inset value rows, enabled only while Onequalins is false. updateEinschlagend refreshes
        /// all five.
        /// </summary>
        private BasePropertyViewModel _propEinschlagenOben;
        private BasePropertyViewModel _propEinschlagenUnten;
        private BasePropertyViewModel _propEinschlagenLinks;
        private BasePropertyViewModel _propEinschlagenRechts;
        private BasePropertyViewModel _propEinschlagenDiagonal;
        #endregion

        #region Enums

        /// <summary>
        /// Tags each grid row. The Get and Set overrides cast the generic tag back to this type and
        /// switch on it. A member with no case in a switch gets that method's default result, or is
        /// ignored by setters.
        /// </summary>
        private enum FIELD_ID
        {

            OBEN,
            UNTEN,
            LINKS,
            RECHTS,
            DIAGONAL,
            MITTE_HORIZONTAL,
            MITTE_VERTIKAL,
            MITTE_SCHRÄG,
            AUFLAGE_ANSTATT_FUGE,
            AUSSENFUGE_FUR_DIVIDER_FREISCHALTEN,
            EINSCHLAGEND,
            AUFLIEGEND,
            SOCKELEINBAU,
            SUCHRADIUS,
            MAXIMALER_LÄNGSABSTAND,
            MITTELFUGEN_AUF_DIVIDERN,
            FUGE_AUF_FRONTRAHMENTEILEN,
            NUTVERERBUNG,
            FUGENAUSRICHTUNG,
            EINSCHLAGEND_OBEN,
            EINSCHLAGEND_UNTEN,
            EINSCHLAGEND_LINKS,
            EINSCHLAGEND_RECHTS,
            EINSCHLAGEND_SCHRAG,
            AUFLIEGEND_OBEN,
            AUFLIEGEND_UNTEN,
            AUFLIEGEND_LINKS,
            AUFLIEGEND_RECHTS,
            AUFLIEGEND_SCHRAG,
            SOCKELAUSKLINKUNGEN_HOEHE,
            SOCKELAUSKLINKUNGEN_TIEFE_VORN,
            SOCKELAUSKLINKUNGEN_TIEFE_HINTEN,
            PREFERFRAME,
            FILTERNAME
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Resolves the data list and the favourite list from the service locator. The Boolean
        /// results of TryResolve are ignored, so construction goes ahead either way.
        /// </summary>
        public SichtdatenprinzipienPropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
        }

        #endregion

        #region Overwrites

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Entry point for showing a record: it clears both preview images, loads the Design by
        /// name, copies its Name to the view model when a record came back, then rebuilds every
        /// row.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            // Both images are cleared before loading, so no image from the previous record stays
            // on screen.
            Image1 = null;
            Image2 = null;

            // Replaces any earlier record. The rows built for the old record are discarded by the
            // rebuild below.
            _design = LoadData(name);
            // Name keeps its previous value when LoadData returns null.
            if (_design != null) Name = _design.Name;

            CreateProperies();
        }

        /// <summary>
        /// Rebuilds the grid in three steps. First the group builders create the rows and store the
        /// dependent ones in fields. Then the update helpers set those rows' Enabled state from the
        /// record. Only after that is the old collection destroyed and the new one published.
        /// </summary>
        public void CreateProperies()
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();

            // The group order here is the display order: basic gap settings, construction, search
            // parameters, then the used-by information.
            var prop = FillGroupProperty_Aufschlagend();
            prop.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPGAPS_16);
            properties.Add(prop);

            prop = FillGroupProperty_Konstruktion();
            prop.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            properties.Add(prop);

            prop = FillGroupProperty_Suchparameter();
            prop.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSEARCHPARAMETER_16);
            properties.Add(prop);

            // Info oben (verwendet von alle Modelfile des Design)
            AddDbUsedByGroup(properties, _design);

            // These calls must come after the group builders, because they read the row fields
            // those builders assign. Run earlier, they would act on rows from a previous build or
            // on fields not yet set.
            updateEinschlagend();
            updateAufliegend();
            updateSocket();

            // DestroyProperties is called before Properties is replaced, so at this point it still
            // works on the old set of rows.
            DestroyProperties();

            Properties = properties;

            // Change notifications are raised for both Properties and PropertyGridVisible, so
            // bindings to either pick up the new collection.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Search group. With no record loaded it comes back with only its label and image and no
        /// rows.
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Suchparameter()
        {
            var group = new GroupPropertyViewModel();

            group.Label = Translate(5567, "Suchparameter");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_STUECKLISTENINFO);

            if (_design != null)
            {
                group.Properties.Add(CreateNumVarTextBox(5560, "Suchradius", FIELD_ID.SUCHRADIUS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(CreateNumVarTextBox(5561, "Maximaler Längsabstand", FIELD_ID.MAXIMALER_LÄNGSABSTAND, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(CreateCheckBox(5562, "Mittelfugen auf Dividern", FIELD_ID.MITTELFUGEN_AUF_DIVIDERN, _design));
                group.Properties.Add(CreateCheckBox(6269, "Rahmenteile bevorzugen", FIELD_ID.PREFERFRAME, _design));
                group.Properties.Add(CreateCheckBox(4954, "Außenfugen auf Frontrahmenteilen", FIELD_ID.FUGE_AUF_FRONTRAHMENTEILEN, _design));
                // Editable favourite combo box for groove inheritance. Its shown value comes from
                // GetComboBoxValue, which returns the groove only while Enparinset is true.
                _nutvererbung = CreateFavoriteEditableComboBox(5565, "Nutvererbung", FIELD_ID.NUTVERERBUNG, _design, FavoriteListType.GROOVE);
                // FieldId becomes the string NUTVERERBUNG. The button handler copies it into the
                // NavigateItemMessage it sends.
                _nutvererbung.FieldId = FIELD_ID.NUTVERERBUNG.ToString();
                group.Properties.Add(_nutvererbung);               
                // Entries come from the data list's gap-direction list. Selecting one stores the
                // entry's Index in Gapdirect through SetComboBoxValue.
                group.Properties.Add(CreateComboBox(11621, "Fugenausrichtung", FIELD_ID.FUGENAUSRICHTUNG, _design, _dataList.GetList(IMOSDATALIST_TYPE.FRONTDEFINITION_AUSRICHTUNGFUGE)));
                // Filter combo box. Unlike the groove box, its FieldId is not set here. FILTERNAME
                // is handled by both the string overrides and the combo box overrides, and all of
                // them read or write Filtername.
                group.Properties.Add(CreateFavoriteEditableComboBox(11401, "Bedingung", FIELD_ID.FILTERNAME, _design, FavoriteListType.FILTER));

                // Each group ends with an empty row.
                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Construction group: the socket checkbox, followed by three socket dimension rows whose
        /// Enabled state mirrors Socket == 1.
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Konstruktion()
        {
            var group = new GroupPropertyViewModel();

            group.Label = Translate(5571, "Konstruktion");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_STUECKLISTENINFO);

            if (_design != null)
            {
                // Socket checkbox. SetCheckBoxValue stores 1 or 0 for it and then calls
                // updateSocket.
                group.Properties.Add(CreateCheckBox(7103, "Sockeleinbau", FIELD_ID.SOCKELEINBAU, _design));
                
                // Enabled is set here at creation and again by updateSocket in CreateProperies,
                // and both use the same test. For example, Socket 0 disables all three rows and
                // Socket 1 enables them.
                _propHeightSocket = CreateNumVarTextBox(19731, "Höhe Sockelausklinkungen", FIELD_ID.SOCKELAUSKLINKUNGEN_HOEHE, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propHeightSocket.Enabled = _design.Socket == 1 ? true : false;
                group.Properties.Add(_propHeightSocket);

                _propDepthSocketFront = CreateNumVarTextBox(19732, "Tiefe Sockelausklinkungen vorne", FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_VORN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propDepthSocketFront.Enabled = _design.Socket == 1 ? true : false;
                group.Properties.Add(_propDepthSocketFront);

                _propDepthSocketBack = CreateNumVarTextBox(19733, "Tiefe Sockelausklinkungen hinten", FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_HINTEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propDepthSocketBack.Enabled = _design.Socket == 1 ? true : false;
                group.Properties.Add(_propDepthSocketBack);

                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        /// <summary>
        /// Basic settings group. It holds the outer and middle gap values, two plain checkboxes,
        /// and the two blocks of inset and lay-on values, each led by its own checkbox.
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Aufschlagend()
        {
            // A new group object is created on each call and also stored in the field, so the
            // field always points to the group from the latest build.
            _groupAufschlagend = new GroupPropertyViewModel();

            _groupAufschlagend.Label = Translate(19713, "Grundeinstellungen");
            _groupAufschlagend.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_STUECKLISTENINFO);

            // Without a record the group stays empty, and this call assigns none of the dependent
            // row fields.
            if (_design != null)
            {
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5550, "Oben", FIELD_ID.OBEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5551, "Unten", FIELD_ID.UNTEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5552, "Links", FIELD_ID.LINKS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5553, "Rechts", FIELD_ID.RECHTS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5554, "Diagonal", FIELD_ID.DIAGONAL, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));

                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5555, "Mitte horizontal", FIELD_ID.MITTE_HORIZONTAL, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5556, "Mitte vertikal", FIELD_ID.MITTE_VERTIKAL, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                _groupAufschlagend.Properties.Add(CreateNumVarTextBox(5557, "Mitte schräg", FIELD_ID.MITTE_SCHRÄG, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT));

                // Plain checkboxes with no dependent rows. Their setters only write Only_onset and
                // Endivonset.
                _groupAufschlagend.Properties.Add(CreateCheckBox(5563, "Auflage anstatt Fuge", FIELD_ID.AUFLAGE_ANSTATT_FUGE, _design));
                _groupAufschlagend.Properties.Add(CreateCheckBox(5572, "Außenfuge fur Divider freischalten", FIELD_ID.AUSSENFUGE_FUR_DIVIDER_FREISCHALTEN, _design));

                // Checkbox bound to Onequalins. Ticking it makes SetCheckBoxValue call
                // updateEinschlagend, which disables the five inset rows that follow.
                _checkBoxEinschlagend = CreateCheckBox(5558, "Diese Werte als Vorgabe für Einschlagend verwenden", FIELD_ID.EINSCHLAGEND, _design);
                _groupAufschlagend.Properties.Add(_checkBoxEinschlagend);

                //oben
                _propEinschlagenOben = CreateNumVarTextBox(19734, "Wert oben", FIELD_ID.EINSCHLAGEND_OBEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                // Enabled is the inverse of the checkbox. Onequalins true gives Enabled false, so
                // the inset values are read-only while that checkbox is ticked.
                _propEinschlagenOben.Enabled = !_design.Onequalins;
                _groupAufschlagend.Properties.Add(_propEinschlagenOben);

                //unten
                _propEinschlagenUnten = CreateNumVarTextBox(19735, "Wert unten", FIELD_ID.EINSCHLAGEND_UNTEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propEinschlagenUnten.Enabled = !_design.Onequalins;
                _groupAufschlagend.Properties.Add(_propEinschlagenUnten);

                //links
                _propEinschlagenLinks = CreateNumVarTextBox(19736, "Wert links", FIELD_ID.EINSCHLAGEND_LINKS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propEinschlagenLinks.Enabled = !_design.Onequalins;
                _groupAufschlagend.Properties.Add(_propEinschlagenLinks);

                //rechts
                _propEinschlagenRechts = CreateNumVarTextBox(19737, "Wert rechts", FIELD_ID.EINSCHLAGEND_RECHTS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propEinschlagenRechts.Enabled = !_design.Onequalins;
                _groupAufschlagend.Properties.Add(_propEinschlagenRechts);

                //diagonal
                _propEinschlagenDiagonal = CreateNumVarTextBox(19738, "Wert diagonal", FIELD_ID.EINSCHLAGEND_SCHRAG, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propEinschlagenDiagonal.Enabled = !_design.Onequalins;
                _groupAufschlagend.Properties.Add(_propEinschlagenDiagonal);


                // Lay-on counterpart of the inset block, bound to Onequallay and handled by
                // updateAufliegend. Its five rows reuse the label ids and texts of the inset rows;
                // only their FIELD_ID values, and so their columns, differ.
                _checkBoxAufliegend = CreateCheckBox(5559, "Diese Werte als Vorgabe für Aufliegend verwenden", FIELD_ID.AUFLIEGEND, _design);
                _groupAufschlagend.Properties.Add(_checkBoxAufliegend);

                //oben
                _propAufliegendOben = CreateNumVarTextBox(19734, "Wert oben", FIELD_ID.AUFLIEGEND_OBEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propAufliegendOben.Enabled = !_design.Onequallay;
                _groupAufschlagend.Properties.Add(_propAufliegendOben);

                //unten
                _propAufliegendUnten = CreateNumVarTextBox(19735, "Wert unten", FIELD_ID.AUFLIEGEND_UNTEN, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propAufliegendUnten.Enabled = !_design.Onequallay;
                _groupAufschlagend.Properties.Add(_propAufliegendUnten);

                //links
                _propAufliegendLinks = CreateNumVarTextBox(19736, "Wert links", FIELD_ID.AUFLIEGEND_LINKS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propAufliegendLinks.Enabled = !_design.Onequallay;
                _groupAufschlagend.Properties.Add(_propAufliegendLinks);

                //rechts
                _propAufliegendRechts = CreateNumVarTextBox(19737 , "Wert rechts", FIELD_ID.AUFLIEGEND_RECHTS, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propAufliegendRechts.Enabled = !_design.Onequallay;
                _groupAufschlagend.Properties.Add(_propAufliegendRechts);

                //diagonal
                _propAufliegendDiagonal = CreateNumVarTextBox(19738, "Wert diagonal", FIELD_ID.AUFLIEGEND_SCHRAG, _design, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                _propAufliegendDiagonal.Enabled = !_design.Onequallay;
                _groupAufschlagend.Properties.Add(_propAufliegendDiagonal);

                _groupAufschlagend.Properties.Add(new EmptyPropertyViewModel());
            }

            return _groupAufschlagend;
        }

        /// <summary>
        /// Returns NONE unless a record is loaded and its Sys flag is true. In that case
        /// DATA_WRITE_PROTECTED is set.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var flag = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_design != null)
            {
                if (_design.Sys == true)
                    flag |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return flag;
        }

        /// <summary>
        /// Writes the loaded record back with Update. Does nothing when no record is loaded.
        /// </summary>
        public void SaveData()
        {
            if (_design != null) _design.Update();
        }

        /// <summary>
        /// Renames the in-memory record and writes it with Insert, so the record this view model
        /// holds carries the new name afterwards. Does nothing when no record is loaded.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_design != null)
            {
                _design.Name = newname;
                _design.Insert();
            }
        }

        /// <summary>
        /// Static helper that works without any loaded record. It deletes the named Design only
        /// when the name is non-empty, then removes the name from the MAT_DDESIGN favourites
        /// whenever the favourite list resolves.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
                Design.Delete(sqlConnect, name, temporary);
            // This step runs even when the name was null or empty and nothing was deleted.
            IimosFavoriteList favList;
            if (ServiceLocator.TryResolve(out favList))
                favList.RemoveFavourite(FavoriteListType.MAT_DDESIGN, name);
        }
        #endregion

        #region Protected

        /// <summary>
        /// Returns the loaded record. On first use without one, it creates an empty Design, reads
        /// empty fields into it and keeps it in _design, so later calls return the same object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_design == null)
            {
                _design = new Design(_sqlConnect);
                _design.ReadEmptyFields();
            }

            return _design;
        }

        /// <summary>
        /// Creates a Design on the base class connection and reads the named record into it. The
        /// returned object is always a newly created one. Because the method is virtual, a derived
        /// class can replace how the record is loaded.
        /// </summary>
        public virtual Design LoadData(string Name)
        {
            Design design = new Design(_sqlConnect);
            design.Read(Name);
            return design;
        }

        /// <summary>
        /// Reads a checkbox state. Every override in this class starts with the same guard: a tag
        /// that is not a FIELD_ID, or data that is not an IDesign, throws NotSupportedException.
        /// Here, ids without a case give false.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            // The cast goes through object because C# cannot convert a generic T straight to an
            // enum type. The guard above ensures the cast succeeds.
            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            bool result = false;
            switch (id)
            {
                case FIELD_ID.AUFLAGE_ANSTATT_FUGE:
                    result = design.Only_onset;
                    break;
                case FIELD_ID.AUSSENFUGE_FUR_DIVIDER_FREISCHALTEN:
                    result = design.Endivonset;
                    break;
                case FIELD_ID.EINSCHLAGEND:
                    result = design.Onequalins;
                    break;
                case FIELD_ID.AUFLIEGEND:
                    result = design.Onequallay;
                    break;
                // Socket is an integer flag. Only the value 1 counts as ticked, so 0, or any other
                // value such as 2, shows as unticked.
                case FIELD_ID.SOCKELEINBAU:
                    result = design.Socket == 1;
                    break;
                case FIELD_ID.MITTELFUGEN_AUF_DIVIDERN:
                    result = design.Encorpugap;
                    break;
                case FIELD_ID.FUGE_AUF_FRONTRAHMENTEILEN:
                    result = design.En_gap_at_frame;
                    break;
                case FIELD_ID.PREFERFRAME:
                    result = design.PreferFrame;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reads the text for numeric rows. Each numeric value is passed to ConvertToString
        /// together with its S-prefixed companion string. Ids without a case give an empty string.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // Dieser cast ist OK, da es eine interne Methode ist, die nur die Enums als Parameter hat
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            string result = string.Empty;
            switch (id)
            {
                case FIELD_ID.OBEN:
                    result = design.Ftop.ConvertToString(design.Sftop);
                    break;
                case FIELD_ID.UNTEN:
                    result = design.Fbottom.ConvertToString(design.Sfbottom);
                    break;
                case FIELD_ID.LINKS:
                    result = design.Fleft.ConvertToString(design.Sfleft);
                    break;
                case FIELD_ID.RECHTS:
                    result = design.Fright.ConvertToString(design.Sfright);
                    break;
                case FIELD_ID.DIAGONAL:
                    result = design.Onsetgapin.ConvertToString(design.Sonsetgapi);
                    break;
                case FIELD_ID.MITTE_HORIZONTAL:
                    result = design.Fctrhor.ConvertToString(design.Sfcthor);
                    break;
                case FIELD_ID.MITTE_VERTIKAL:
                    result = design.Fctrvert.ConvertToString(design.Sfctrvert);
                    break;
                case FIELD_ID.MITTE_SCHRÄG:
                    result = design.Middlgapin.ConvertToString(design.Smiddlgapi);
                    break;
                case FIELD_ID.SUCHRADIUS:
                    result = design.Sensradius.ConvertToString(design.Ssensrad);
                    break;
                case FIELD_ID.MAXIMALER_LÄNGSABSTAND:
                    result = design.Maxlenggap.ConvertToString(design.Smaxlengap);
                    break;
                case FIELD_ID.EINSCHLAGEND_OBEN:
                    result = design.Insetgapto.ConvertToString(design.Sinsetgapt);
                    break;
                case FIELD_ID.EINSCHLAGEND_UNTEN:
                    result = design.Insetgapbo.ConvertToString(design.Sinsetgapb);
                    break;
                case FIELD_ID.EINSCHLAGEND_LINKS:
                    result = design.Insetgaple.ConvertToString(design.Sinsetgapl);
                    break;
                case FIELD_ID.EINSCHLAGEND_RECHTS:
                    result = design.Insetgapri.ConvertToString(design.Sinsetgapr);
                    break;
                case FIELD_ID.EINSCHLAGEND_SCHRAG:
                    result = design.Insetgapin.ConvertToString(design.Sinsetgapi);
                    break;
                case FIELD_ID.AUFLIEGEND_OBEN:
                    result = design.Onsetlayto.ConvertToString(design.Sonsetlayt);
                    break;
                case FIELD_ID.AUFLIEGEND_UNTEN:
                    result = design.Onsetlaybo.ConvertToString(design.Sonsetlayb);
                    break;
                case FIELD_ID.AUFLIEGEND_LINKS:
                    result = design.Onsetlayle.ConvertToString(design.Sonsetlayl);
                    break;
                case FIELD_ID.AUFLIEGEND_RECHTS:
                    result = design.Onsetlayri.ConvertToString(design.Sonsetlayr);
                    break;
                case FIELD_ID.AUFLIEGEND_SCHRAG:
                    result = design.Onsetlayin.ConvertToString(design.Sonsetlayi);
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_HOEHE:
                    // The height shows 0 while its Backdtoe flag is 0, whatever Sockethgt holds,
                    // and SetStringValue keeps the flag and the value in step. The two depth rows
                    // below follow the same pattern with Sockfront and Sockback.
                    result = design.Backdtoe == 0 ? 0.ConvertToString(null) : design.Sockethgt.ConvertToString(design.Ssockethgt);
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_VORN:
                    result = design.Sockfront == 0 ? 0.ConvertToString(null) : design.Frontdist.ConvertToString(design.Sfrontdist);
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_HINTEN:
                    result = design.Sockback == 0 ? 0.ConvertToString(null) : design.Backdist.ConvertToString(design.Sbackdist);
                    break;
                // Filtername is returned as stored, with no conversion.
                case FIELD_ID.FILTERNAME:
                    result = design.Filtername;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Picks the icon for a row. Ids without a case get null; these include EINSCHLAGEND,
        /// AUFLIEGEND, FUGENAUSRICHTUNG, PREFERFRAME and FILTERNAME.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            ImageSource image = null;
            switch (id)
            {
                case FIELD_ID.OBEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDONSETTOP);
                    break;
                case FIELD_ID.UNTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDONSETBOTTOM);
                    break;
                case FIELD_ID.LINKS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDONSETLEFT);
                    break;
                case FIELD_ID.RECHTS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDONSETRIGHT);
                    break;
                case FIELD_ID.DIAGONAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDONSETINCLINED);
                    break;
                case FIELD_ID.MITTE_HORIZONTAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDMIDDLEHORI);
                    break;
                case FIELD_ID.MITTE_VERTIKAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDMIDDLEVERT);
                    break;
                case FIELD_ID.MITTE_SCHRÄG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDMIDDLEINCL);
                    break;
                case FIELD_ID.AUFLAGE_ANSTATT_FUGE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDSEARCHONLYLAYON);
                    break;
                case FIELD_ID.AUSSENFUGE_FUR_DIVIDER_FREISCHALTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDDIVIDERFORONSET);
                    break;
                case FIELD_ID.SOCKELEINBAU:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDBASECONSTR);
                    break;
                case FIELD_ID.SUCHRADIUS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDSEARCHRADIUS);
                    break;
                case FIELD_ID.MAXIMALER_LÄNGSABSTAND:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDSEARCHLENGTHWISE);
                    break;
                case FIELD_ID.MITTELFUGEN_AUF_DIVIDERN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDSEARCHCORPUS);
                    break;
                case FIELD_ID.FUGE_AUF_FRONTRAHMENTEILEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDGABATFACEFRAME);
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDSEARCHGROOVE);
                    break;
                case FIELD_ID.EINSCHLAGEND_OBEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDINSETTOP);
                    break;
                case FIELD_ID.EINSCHLAGEND_UNTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDINSETBOTTOM);
                    break;
                case FIELD_ID.EINSCHLAGEND_LINKS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDINSETLEFT);
                    break;
                case FIELD_ID.EINSCHLAGEND_RECHTS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDINSETRIGHT);
                    break;
                case FIELD_ID.EINSCHLAGEND_SCHRAG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDINSETINCLINED);
                    break;  
                case FIELD_ID.AUFLIEGEND_OBEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDLAYONTOP);
                    break;
                case FIELD_ID.AUFLIEGEND_UNTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDLAYONBOTTOM);
                    break;
                case FIELD_ID.AUFLIEGEND_LINKS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDLAYONLEFT);
                    break;
                case FIELD_ID.AUFLIEGEND_RECHTS:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDLAYONRIGHT);
                    break;
                case FIELD_ID.AUFLIEGEND_SCHRAG:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDLAYONINCLINED);
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_HOEHE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDBASEHEIGHT_INAKTIVE);
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_VORN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDBASEFRONT);
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_HINTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FRDBASEBACKDEPTH);
                    break;
            }

            return image;
        }

        /// <summary>
        /// Reads the current selection for combo box rows. Ids without a case give null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Dieser cast ist OK, da es eine interne Methode ist, die nur die Enums als Parameter hat
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            object result = null;
            switch (id)
            {
                case FIELD_ID.NUTVERERBUNG:
                    // The groove is reported only while Enparinset is true. Otherwise the box
                    // shows no selection, even if a groove name is stored.
                    if(design.Enparinset)
                        result = design.Groove;
                    break;
                case FIELD_ID.FUGENAUSRICHTUNG:
                    result = design.Gapdirect;
                    break;
                case FIELD_ID.FILTERNAME:
                    result = design.Filtername;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the column size of the text column behind a row, looked up by column name. Ids
        /// without a case give -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // Dieser cast ist OK, da es eine interne Methode ist, die nur die Enums als Parameter hat
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            int result = -1;
            switch (id)
            {
                case FIELD_ID.OBEN:
                    // For numeric rows the size comes from the S-prefixed companion column, not
                    // from the numeric value's column. NUTVERERBUNG and FILTERNAME use their own
                    // text columns.
                    result = design.GetFieldInfo("SFTOP").ColumnSize;
                    break;
                case FIELD_ID.UNTEN:
                    result = design.GetFieldInfo("SFBOTTOM").ColumnSize;
                    break;
                case FIELD_ID.LINKS:
                    result = design.GetFieldInfo("SFLEFT").ColumnSize;
                    break;
                case FIELD_ID.RECHTS:
                    result = design.GetFieldInfo("SFRIGHT").ColumnSize;
                    break;
                case FIELD_ID.DIAGONAL:
                    result = design.GetFieldInfo("SONSETGAPI").ColumnSize;
                    break;
                case FIELD_ID.MITTE_HORIZONTAL:
                    result = design.GetFieldInfo("SFCTRHOR").ColumnSize;
                    break;
                case FIELD_ID.MITTE_VERTIKAL:
                    result = design.GetFieldInfo("SFCTRVERT").ColumnSize;
                    break;
                case FIELD_ID.MITTE_SCHRÄG:
                    result = design.GetFieldInfo("SMIDDLGAPI").ColumnSize;
                    break;
                case FIELD_ID.SUCHRADIUS:
                    result = design.GetFieldInfo("SSENSRAD").ColumnSize;
                    break;
                case FIELD_ID.MAXIMALER_LÄNGSABSTAND:
                    result = design.GetFieldInfo("SMAXLENGAP").ColumnSize;
                    break;
                case FIELD_ID.EINSCHLAGEND_OBEN:
                    result = design.GetFieldInfo("SINSETGAPT").ColumnSize;
                    break;
                case FIELD_ID.EINSCHLAGEND_UNTEN:
                    result = design.GetFieldInfo("SINSETGAPB").ColumnSize;
                    break;
                case FIELD_ID.EINSCHLAGEND_LINKS:
                    result = design.GetFieldInfo("SINSETGAPL").ColumnSize;
                    break;
                case FIELD_ID.EINSCHLAGEND_RECHTS:
                    result = design.GetFieldInfo("SINSETGAPR").ColumnSize;
                    break;
                case FIELD_ID.EINSCHLAGEND_SCHRAG:
                    result = design.GetFieldInfo("SINSETGAPI").ColumnSize;
                    break;
                case FIELD_ID.AUFLIEGEND_OBEN:
                    result = design.GetFieldInfo("SONSETLAYT").ColumnSize;
                    break;
                case FIELD_ID.AUFLIEGEND_UNTEN:
                    result = design.GetFieldInfo("SONSETLAYB").ColumnSize;
                    break;
                case FIELD_ID.AUFLIEGEND_LINKS:
                    result = design.GetFieldInfo("SONSETLAYL").ColumnSize;
                    break;
                case FIELD_ID.AUFLIEGEND_RECHTS:
                    result = design.GetFieldInfo("SONSETLAYR").ColumnSize;
                    break;
                case FIELD_ID.AUFLIEGEND_SCHRAG:
                    result = design.GetFieldInfo("SONSETLAYI").ColumnSize;
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_HOEHE:
                    result = design.GetFieldInfo("SSOCKETHGT").ColumnSize;
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_VORN:
                    result = design.GetFieldInfo("SFRONTDIST").ColumnSize;
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_HINTEN:
                    result = design.GetFieldInfo("SBACKDIST").ColumnSize;
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    result = design.GetFieldInfo("GROOVE").ColumnSize;
                    break;
                case FIELD_ID.FILTERNAME:
                    result = design.GetFieldInfo("FILTERNAME").ColumnSize;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Writes a checkbox state into the record. Three cases also refresh dependent rows right
        /// after the write, which keeps those rows' Enabled state in step while the user edits.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            // Dieser cast ist OK, da es eine interne Methode ist, die nur die Enums als Parameter hat
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            switch (id)
            {
                case FIELD_ID.AUFLAGE_ANSTATT_FUGE:
                    design.Only_onset = newValue;
                    break;
                case FIELD_ID.AUSSENFUGE_FUR_DIVIDER_FREISCHALTEN:
                    design.Endivonset = newValue;
                    break;
                // The write must come before the helper call. updateEinschlagend reads Onequalins
                // from _design rather than from this design argument, so it sees the new value
                // when the two are the same object, as they are for rows created with _design.
                case FIELD_ID.EINSCHLAGEND:
                    design.Onequalins = newValue;
                    updateEinschlagend();
                    break;
                case FIELD_ID.AUFLIEGEND:
                    design.Onequallay = newValue;
                    updateAufliegend();
                    break;
                case FIELD_ID.SOCKELEINBAU:
                    // Ticked stores 1 and unticked stores 0, matching the Socket == 1 test used
                    // throughout this class.
                    design.Socket = newValue ? 1 : 0;
                    updateSocket();
                    break;
                case FIELD_ID.MITTELFUGEN_AUF_DIVIDERN:
                    design.Encorpugap = newValue;
                    break;
                case FIELD_ID.FUGE_AUF_FRONTRAHMENTEILEN:
                    design.En_gap_at_frame = newValue;
                    break;
                case FIELD_ID.PREFERFRAME:
                    design.PreferFrame = newValue;
                    break;
            }

           
        }

        /// <summary>
        /// Enables the three socket dimension rows when Socket is 1 and disables them for any other
        /// value. It relies on the construction group having been built for the current record.
        /// </summary>
        private void updateSocket()
        {
            _propHeightSocket.Enabled = _design.Socket == 1 ?  true : false;
            _propDepthSocketFront.Enabled = _design.Socket == 1 ? true : false;
            _propDepthSocketBack.Enabled = _design.Socket == 1 ? true : false;
        }

        /// <summary>
        /// Parses user text into the record. For numeric rows, ConvertFloatFromString receives two
        /// setters, one for the numeric value and one for its companion string, so each numeric row
        /// fills a pair of properties.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // Dieser cast ist OK, da es eine interne Methode ist, die nur die Enums als Parameter hat
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            switch (id)
            {
                // Oben
                case FIELD_ID.OBEN:
                    newValue.ConvertFloatFromString(f => design.Ftop = f, s => design.Sftop = s);
                    break;
                // Unten
                case FIELD_ID.UNTEN:
                    newValue.ConvertFloatFromString(f => design.Fbottom = f, s => design.Sfbottom = s);
                    break;
                // Links
                case FIELD_ID.LINKS:
                    newValue.ConvertFloatFromString(f => design.Fleft = f, s => design.Sfleft = s);
                    break;
                // Rechts
                case FIELD_ID.RECHTS:
                    newValue.ConvertFloatFromString(f => design.Fright = f, s => design.Sfright = s);
                    break;
                // Diagonal
                case FIELD_ID.DIAGONAL:
                    newValue.ConvertFloatFromString(f => design.Onsetgapin = f, s => design.Sonsetgapi = s);
                    break;
                // Horizontaler Mittelteiler
                case FIELD_ID.MITTE_HORIZONTAL:
                    newValue.ConvertFloatFromString(f => design.Fctrhor = f, s => design.Sfcthor = s);
                    break;
                // Vertikaler Mittelteiler
                case FIELD_ID.MITTE_VERTIKAL:
                    newValue.ConvertFloatFromString(f => design.Fctrvert = f, s => design.Sfctrvert = s);
                    break;
                // Schräger Mittelteiler
                case FIELD_ID.MITTE_SCHRÄG:
                    newValue.ConvertFloatFromString(f => design.Middlgapin = f, s => design.Smiddlgapi = s);
                    break;
                // Suchradius
                case FIELD_ID.SUCHRADIUS:
                    newValue.ConvertFloatFromString(f => design.Sensradius = f, s => design.Ssensrad = s);
                    break;
                // Maximale Längsabstand
                case FIELD_ID.MAXIMALER_LÄNGSABSTAND:
                    newValue.ConvertFloatFromString(f => design.Maxlenggap = f, s => design.Smaxlengap = s);
                    break;
                // Diese Werte als Vorgabe für Einschlagend verwenden
                case FIELD_ID.EINSCHLAGEND_OBEN:
                    newValue.ConvertFloatFromString(f => design.Insetgapto = f, s => design.Sinsetgapt = s);
                    break;
                case FIELD_ID.EINSCHLAGEND_UNTEN:
                    newValue.ConvertFloatFromString(f => design.Insetgapbo = f, s => design.Sinsetgapb = s);
                    break;
                case FIELD_ID.EINSCHLAGEND_LINKS:
                    newValue.ConvertFloatFromString(f => design.Insetgaple = f, s => design.Sinsetgapl = s);
                    break;
                case FIELD_ID.EINSCHLAGEND_RECHTS:
                    newValue.ConvertFloatFromString(f => design.Insetgapri = f, s => design.Sinsetgapr = s);
                    break;
                case FIELD_ID.EINSCHLAGEND_SCHRAG:
                    newValue.ConvertFloatFromString(f => design.Insetgapin = f, s => design.Sinsetgapi = s);
                    break;
                // Diese Werte als Vorgabe für Aufliegend verwenden
                case FIELD_ID.AUFLIEGEND_OBEN:
                    newValue.ConvertFloatFromString(f => design.Onsetlayto = f, s => design.Sonsetlayt = s);
                    break;
                case FIELD_ID.AUFLIEGEND_UNTEN:
                    newValue.ConvertFloatFromString(f => design.Onsetlaybo = f, s => design.Sonsetlayb = s);
                    break;
                case FIELD_ID.AUFLIEGEND_LINKS:
                    newValue.ConvertFloatFromString(f => design.Onsetlayle = f, s => design.Sonsetlayl = s);
                    break;
                case FIELD_ID.AUFLIEGEND_RECHTS:
                    newValue.ConvertFloatFromString(f => design.Onsetlayri = f, s => design.Sonsetlayr = s);
                    break;
                case FIELD_ID.AUFLIEGEND_SCHRAG:
                    newValue.ConvertFloatFromString(f => design.Onsetlayin = f, s => design.Sonsetlayi = s);
                    break;
                // Sockelausklinkungen
                case FIELD_ID.SOCKELAUSKLINKUNGEN_HOEHE:
                    newValue.ConvertFloatFromString(f => design.Sockethgt = f, s => design.Ssockethgt = s);
                    // The flag is 0 only when the value is 0.0 and the companion string is null or
                    // empty. A value of 25.0, or 0.0 with a non-empty string, gives 1.
                    // GetStringValue shows 0 whenever this flag is 0.
                    design.Backdtoe = design.Sockethgt == 0.0 && string.IsNullOrEmpty(design.Ssockethgt) ? 0 : 1;
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_VORN:
                    newValue.ConvertFloatFromString(f => design.Frontdist = f, s => design.Sfrontdist = s);
                    // Same rule as for the height, applied to the front depth and its Sockfront
                    // flag.
                    design.Sockfront = design.Frontdist == 0.0 && string.IsNullOrEmpty(design.Sfrontdist) ? 0 : 1;
                    break;
                case FIELD_ID.SOCKELAUSKLINKUNGEN_TIEFE_HINTEN:
                    newValue.ConvertFloatFromString(f => design.Backdist = f, s => design.Sbackdist = s);
                    // Same rule as for the height, applied to the back depth and its Sockback
                    // flag.
                    design.Sockback = design.Backdist == 0.0 && string.IsNullOrEmpty(design.Sbackdist) ? 0 : 1;
                    break;
                case FIELD_ID.NUTVERERBUNG:
                    // Groove and Enparinset are set together. A non-empty groove turns the flag on
                    // and a null or empty one turns it off. GetComboBoxValue relies on this flag
                    // to show or hide the groove.
                    design.Groove = newValue;
                    if (!string.IsNullOrEmpty(design.Groove))
                        design.Enparinset = true;
                    else
                        design.Enparinset = false;

                    break;
                // Text typed into the filter box is stored directly. A selection from its list
                // goes through SetComboBoxValue, which stores the entry's Key.
                case FIELD_ID.FILTERNAME:
                    design.Filtername = newValue;
                    break;
            }
        }

        /// <summary>
        /// Stores a combo box selection. Only FUGENAUSRICHTUNG and FILTERNAME have cases; other ids
        /// are ignored.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // Dieser cast ist OK, da es eine interne Methode ist, die nur die Enums als Parameter hat
            if (!(type is FIELD_ID) || !(fields is IDesign))
            {
                throw new NotSupportedException();
            }

            var id = (FIELD_ID)(object)type;
            var design = (IDesign)fields;

            switch (id)
            {
                // The gap direction is kept as the list entry's Index, not as its key or text.
                case FIELD_ID.FUGENAUSRICHTUNG:
                    design.Gapdirect = newValue.Index;
                    break;
                case FIELD_ID.FILTERNAME:
                    design.Filtername = newValue.Key;
                    break;
            }

             

        }
        #endregion
        /// <summary>
        /// Handles the button on a favourite combo box by asking the message broker to navigate to
        /// a new item of the matching history type. It does nothing if the sender is not a
        /// favourite combo box, the favourite type has no history mapping, or there is no broker.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var comboBox = sender as FavoriteComboBoxPropertyViewModel;
            // GetRight maps the favourite type to a nullable history type, and null means there is
            // no target. .Value below is reached only after the null test.
            var histType = comboBox != null ? HistoryTranslation.GetRight(comboBox.FavoriteType) : null;
            if (comboBox != null && histType != null && _messageBroker != null)
            {
                // FolderItem is the selected entry's Name, or an empty string when nothing is
                // selected.
                var name = string.Empty;
                if (comboBox.SelectedItem != null)
                    name = comboBox.SelectedItem.Name;

                // The combo box itself is passed as the callback handler, and its FieldId
                // identifies the row; for the groove box that is NUTVERERBUNG.
                var msg = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = comboBox,
                    CurrentType = histType.Value,
                    FieldId = comboBox.FieldId,
                    FolderItem = name
                };
                // NewOne is true on every message sent from this handler.
                msg.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(msg);
            }
        }

        /// <summary>
        /// Disables the five inset rows while Onequalins is true and enables them when it is false.
        /// For example, ticking the inset checkbox sets Onequalins to true, and all five rows
        /// become read-only.
        /// </summary>
        private void updateEinschlagend()
        {
            _propEinschlagenOben.Enabled = !_design.Onequalins;
            _propEinschlagenUnten.Enabled = !_design.Onequalins;
            _propEinschlagenLinks.Enabled = !_design.Onequalins;
            _propEinschlagenRechts.Enabled = !_design.Onequalins;
            _propEinschlagenDiagonal.Enabled = !_design.Onequalins;
        }

        /// <summary>
        /// Applies the same rule to the five lay-on rows, driven by Onequallay.
        /// </summary>
        private void updateAufliegend()
        {
            _propAufliegendOben.Enabled = !_design.Onequallay;
            _propAufliegendUnten.Enabled = !_design.Onequallay;
            _propAufliegendLinks.Enabled = !_design.Onequallay;
            _propAufliegendRechts.Enabled = !_design.Onequallay;
            _propAufliegendDiagonal.Enabled = !_design.Onequallay;
        }
    }
}

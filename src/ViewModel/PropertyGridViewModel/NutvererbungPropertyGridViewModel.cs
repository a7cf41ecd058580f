/*
 * Edits one groove-construction record (`Nut_erb`) in a property grid. `FillPropertyGrid` loads
 * the record by name and calls `CreateProperies`, which builds a Bearbeitung group and a
 * Konstruktion group. Each field is tagged with a `FIELD_ID`, and the base-class Get/Set overrides
 * below map that id to a record property. Setters for geometry fields call
 * `updateInteractiveControl`, which rebuilds a seven-pair key/value table from `_nuterb` and
 * refreshes the top painter control. Picking a processing option for component 0 or 1 enables or
 * disables that component's end-form and profile fields. `_nuterb` is shared by all these methods
 * and is read without a null check by `grooveConstructionControlParameters`, so it must be loaded
 * before the painter is refreshed.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Media;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Konstruktionsprinzipien;
using ElementManagerControl.Model;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class NutvererbungPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Source of the combo lists for processing options and groove end forms; resolved once in
        /// the constructor.
        /// </summary>
        private IimosDataList _dataList;
		/// <summary>
		/// The record being edited; created by `LoadData` or `GetMainDataBaseItem` and reused
		/// afterwards. The grid hands it back to the Get/Set overrides as `fields`, and the
		/// conversion and painter methods read it directly.
		/// </summary>
		protected Nut_erb _nuterb;
        /// <summary>
        /// The end-form and profile fields of both components are kept as fields so
        /// `updateBauteil0` and `updateBauteil1` can toggle their `Enabled` state after the grid
        /// has been built.
        /// </summary>
        private FavoriteComboBoxPropertyViewModel _profileBauteil0;
        private ComboBoxPropertyViewModel _comboEndformBauteil0;
        private ComboBoxPropertyViewModel _comboEndformBauteil1;
        private FavoriteComboBoxPropertyViewModel _profileBauteil1;

        private GroupPropertyViewModel _bearbeitung;
        /// <summary>
        /// The component combos are kept so a change of their value can set `IsChanged` on them
        /// from the behaviour methods.
        /// </summary>
        private ComboBoxPropertyViewModel _comboBauteil0;
        private ComboBoxPropertyViewModel _comboBauteil1;
        private FavoriteEditableComboBoxPropertyViewModel _lineareUnterteilung;

        private ImosGenPainterControlViewModel _imosGenPainterControl;
        private IimosFavoriteList _favouriteList;

        /// <summary>
        /// True when the matching processing option (`Bearbeit` or `Bearbeitbo`) is 1; mirrors the
        /// `Enabled` state of that component's end-form and profile fields.
        /// </summary>
        private bool showBauteil0;
        private bool showBauteil1;

        private BaseInteracviteControlViewModel _interactiveControlBottom;
        /// <summary>
        /// Raises `PropertyChanged`, because this control is replaced on every `FillPropertyGrid`
        /// and on every focus change.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set { _interactiveControlBottom = value; OnPropertyChanged(() => InteractiveControlBottom); }
        }

        /// <summary>
        /// Plain auto property without change notification; it is assigned the painter once in the
        /// constructor.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get;
            set;
        }

        /// <summary>
        /// Tag passed to each Create* helper and handed back to the Get/Set overrides, which switch
        /// on it to pick the record property. The values are distinct; the shown code only compares
        /// them and never uses them as numbers.
        /// </summary>
        private enum FIELD_ID
        {
            BAUTEIL0            = 0,
            BAUTEIL1            = 1,
            LINEARE_UNTERTEILUNG= 2,
            VORNE               = 3,
            HINTEN              = 4,
            FUGEN_X             = 5,
            FUGEN_Y             = 6,
            FUGEN_Y_OBEN        = 7,
            FUGEN_Y_UNTEN       = 8,
            BEARBEITUNGSTYP     = 9,
            MASCHINENTYP        = 10,
            INFO1               = 11,
            INFO2               = 12,
            BAUTEIL0_ENDFORM    = 13,
            BAUTEIL0_PROFILE    = 14,
            BAUTEIL1_ENDFORM    = 15,
            BAUTEIL1_PROFILE    = 16,
            FUGEN_X1            = 17,
            FUGEN_X2            = 18,
        };
       
		/// <summary>
		/// Resolves the data and favourite lists and creates the groove-construction painter, which
		/// becomes the top interactive control for the lifetime of this view model.
		/// </summary>
		public NutvererbungPropertyGridViewModel()
			: base()
		{
            // load data refereces for this type of propertygrid
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);

            _imosGenPainterControl = new ImosGenPainterControlViewModel("GROOVECONSTRUCTION");
            InteractiveControlTop = _imosGenPainterControl;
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
        /// Clears both images, reads the record named `name`, copies its name to the grid and
        /// replaces the bottom control before building the property groups. The bottom control must
        /// exist here because `OnFocusedItem` only refreshes it when it is non-null.
        /// </summary>
        public override void FillPropertyGrid(string name)
            {
			Image1 = null;
			Image2 = null;
			LoadData(name);
   
			if (_nuterb != null)
                {
				Name = _nuterb.Name;
				}

			InteractiveControlBottom = new ImageControlViewModel();

            CreateProperies();
            }


		/// <summary>
		/// Builds the new groups first, then destroys the old properties and swaps in the new
		/// collection. The notifications make the view rebind the groups, expander buttons and
		/// visibility. It finally pushes the loaded record into the painter.
		/// </summary>
		public void CreateProperies()
		{
			ObservableCollection<BasePropertyViewModel> allGroups = new ObservableCollection<BasePropertyViewModel>();


            // Added first, so the Bearbeitung group appears above the Konstruktion group.
            _bearbeitung = FillGroupPropertyBearbeitung();
			_bearbeitung.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMACHINING_16);
			allGroups.Add(_bearbeitung);

            GroupPropertyViewModel gonstructionGroup = FillGroupProperty_Konstruktion();
            gonstructionGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPGROOVELENGTH_16);
            allGroups.Add(gonstructionGroup);

			// Appends the group listing where this record is used, after the two editable groups.
			AddDbUsedByGroup(allGroups, _nuterb);

			// Runs after the new groups are built but before `Properties` is replaced, so the old
			// items are torn down while still reachable.
			DestroyProperties();

			Properties = allGroups;

			OnPropertyChanged(() => Properties);

			OnPropertyChanged(() => ExpanderButtons);
			OnPropertyChanged(() => PropertyGridVisible);

            if(InteractiveControlTop != null)
            {
                InteractiveControlTop.Refresh(grooveConstructionControlParameters());
            }
      }

        #region Concrete fill property grid methods

        /// <summary>
        /// With no record loaded this returns the labelled group with no properties.
        /// </summary>
        private GroupPropertyViewModel FillGroupProperty_Konstruktion()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(12020, "Konstruktion");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_STUECKLISTENINFO);

            if (_nuterb != null)
            {
                group.Properties.Add(CreateNumVarTextBox(19716, "Zusätzliche Nutlänge vorne", FIELD_ID.VORNE, _nuterb, NumBasePropertyViewModel.CONV_TYPE.FLOAT ));
                group.Properties.Add(CreateNumVarTextBox(19717, "Zusätzliche Nutlänge hinten", FIELD_ID.HINTEN, _nuterb, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(new EmptyPropertyViewModel());

                NumVarTextBoxPropertyViewModel fugenX1 = CreateNumVarTextBox(19718, "Fuge X1", FIELD_ID.FUGEN_X1, _nuterb, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                NumVarTextBoxPropertyViewModel fugenX2 = CreateNumVarTextBox(19719, "Fuge X2", FIELD_ID.FUGEN_X2, _nuterb, NumBasePropertyViewModel.CONV_TYPE.FLOAT);
                // Both gap boxes accept an empty entry, since a record normally has only one of
                // the two gaps filled by the conversion below.
                fugenX1.IsEmptyValueValid = fugenX2.IsEmptyValueValid = true;

                // Bit 1 of `Compflags` clear means the record still holds only the single
                // `Fuge_X`. `ConvertFugeXParams` then splits it into a left or right gap and sets
                // `Compflags` to 1, and both boxes are flagged as changed.
                if ((_nuterb.Compflags & 1 ) == 0)
                {
                    ConvertFugeXParams();
                    fugenX1.IsChanged = true;
                    fugenX2.IsChanged = true;
                }
                    
                group.Properties.Add( fugenX1 );
                group.Properties.Add( fugenX2 );

                group.Properties.Add(CreateNumVarTextBox(19720, "Fuge Y", FIELD_ID.FUGEN_Y, _nuterb, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                group.Properties.Add(CreateCheckBox(19721, "Fuge Y oben", FIELD_ID.FUGEN_Y_OBEN, _nuterb));
                group.Properties.Add(CreateCheckBox(19722, "Fuge Y unten", FIELD_ID.FUGEN_Y_UNTEN, _nuterb));

            }

            return group;
        }
        
        /// <summary>
        /// Builds the processing fields. Component 0 and component 1 share the same processing and
        /// end-form lists. The enabled state of each end-form and profile field starts from the
        /// stored option being exactly 1, the same rule `updateBauteil0` and `updateBauteil1` apply
        /// later.
        /// </summary>
        private GroupPropertyViewModel FillGroupPropertyBearbeitung()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(1603, "Bearbeitung");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MAT_STUECKLISTENINFO);

            if (_nuterb != null)
            {
                var bearbeitungen = new ObservableCollection<DataListElement>();
                bearbeitungen = _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_BAUTEIL_NUTERB);

                _comboBauteil0 = CreateComboBox(5809, "Bauteil 0", FIELD_ID.BAUTEIL0, _nuterb, bearbeitungen);
                group.Properties.Add(_comboBauteil0);
                // Only the value 1 enables the dependent fields; 0 and any other stored value
                // disable them on first display.
                if (_nuterb.Bearbeit == 1)
                    showBauteil0 = true;
                else
                    showBauteil0 = false;
                // One list instance backs both end-form combos.
                ObservableCollection<DataListElement> endformen = _dataList.GetList(IMOSDATALIST_TYPE.GROOVE_ENDFORM);
                _comboEndformBauteil0 = CreateComboBox(19723, "Endform Bauteil 0", FIELD_ID.BAUTEIL0_ENDFORM, _nuterb, endformen);
                _comboEndformBauteil0.Enabled = showBauteil0;
                group.Properties.Add(_comboEndformBauteil0);
                _profileBauteil0 = CreateFavoriteEditableComboBox(19724, "Profilname Bauteil 0", FIELD_ID.BAUTEIL0_PROFILE, _nuterb, EnumShare.FavoriteListType.PROFILE);
                _profileBauteil0.Enabled = showBauteil0;
                group.Properties.Add(_profileBauteil0);

                _comboBauteil1 = CreateComboBox(5810, "Bauteil 1", FIELD_ID.BAUTEIL1, _nuterb, bearbeitungen);
                group.Properties.Add(_comboBauteil1);
                if (_nuterb.Bearbeitbo == 1)
                    showBauteil1 = true;
                else
                    showBauteil1 = false;
                _comboEndformBauteil1 = CreateComboBox(19725, "Endform Bauteil 1", FIELD_ID.BAUTEIL1_ENDFORM, _nuterb, endformen);
                _comboEndformBauteil1.Enabled = showBauteil1;
                group.Properties.Add(_comboEndformBauteil1);
                _profileBauteil1 = CreateFavoriteEditableComboBox(19726, "Profilname Bauteil 1", FIELD_ID.BAUTEIL1_PROFILE, _nuterb, EnumShare.FavoriteListType.PROFILE);
                _profileBauteil1.Enabled = showBauteil1;
                group.Properties.Add(_profileBauteil1);

                _lineareUnterteilung = CreateFavoriteVarEditableComboBox(1085, "Lineare Unterteilung", FIELD_ID.LINEARE_UNTERTEILUNG, _nuterb, EnumShare.FavoriteListType.GROOVE_LINDIV, true);
                group.Properties.Add(_lineareUnterteilung);

                group.Properties.Add(new EmptyPropertyViewModel());

                group.Properties.Add(CreateNumVarTextBox(7703, "Bearbeitungstyp", FIELD_ID.BEARBEITUNGSTYP, _nuterb, NumBasePropertyViewModel.CONV_TYPE.INT ));
                group.Properties.Add(CreateNumVarTextBox(7704, "Maschinentyp", FIELD_ID.MASCHINENTYP, _nuterb, NumBasePropertyViewModel.CONV_TYPE.INT ));
                group.Properties.Add(CreateTextBox(7705, "Info1", FIELD_ID.INFO1, _nuterb));
                group.Properties.Add(CreateTextBox(7706, "Info2", FIELD_ID.INFO2, _nuterb));

                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }

        #endregion

        #region Base functions

        /// <summary>
        /// Returns `DATA_WRITE_PROTECTED` only for a loaded record whose `Sys` flag is set;
        /// otherwise `NONE`.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

			if (_nuterb != null && _nuterb.Sys)
			{
				status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
			}
		
			return status;
		}

		/// <summary>
		/// Writes the loaded record back under its current name; does nothing when no record is
		/// loaded.
		/// </summary>
		public void SaveData()
		{
			if (_nuterb != null)
            {
				_nuterb.Update();
            }
        }

		/// <summary>
		/// Renames the in-memory record before inserting it. The object then stands for the new
		/// name, and later `SaveData` calls update the copy rather than the original.
		/// </summary>
		public void SaveAs(string newname) 
		{
			if (_nuterb != null)
			{
			    _nuterb.Name = newname;
                _nuterb.Insert();
			}
		}

		/// <summary>
		/// Deletes the record only for a non-empty name. The favourite entry is still removed with
		/// the given name, even when the name is null or empty, whenever a favourite list can be
		/// resolved.
		/// </summary>
		public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary) 
		{
			if (!string.IsNullOrEmpty(name))
			{
				Nut_erb.Delete(sqlConnect, name, temporary);
			}

			IimosFavoriteList iimosFavoriteList = null;
			if (ServiceLocator.TryResolve(out iimosFavoriteList))
			{
				iimosFavoriteList.RemoveFavourite(EnumShare.FavoriteListType.GROOVE_CONSTRUCTION_001, name);
			}
        }

		/// <summary>
		/// Creates an empty record with default field values when none is loaded, so callers always
		/// get an instance.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_nuterb == null)
			{
				_nuterb = new Nut_erb(_sqlConnect);
                _nuterb.ReadEmptyFields();
			}

			return _nuterb;
		}

		/// <summary>
		/// Reuses the existing record object and overwrites its fields with the row read for
		/// `Name`.
		/// </summary>
		public virtual void LoadData(string Name)
		{
			if (_nuterb == null)
			{
				_nuterb = new Nut_erb(_sqlConnect);
			}

			_nuterb.Read(Name); 
		}

        #endregion

        #region get/set data functions

        /// <summary>
        /// `type` must be a `FIELD_ID` and `fields` an `INut_erb`, otherwise
        /// `NotSupportedException` is thrown. For numeric fields, `DataFieldConverter` is given two
        /// setters: one for the numeric property and one for its S-prefixed string companion.
        /// Changes that alter the drawn groove refresh the painter.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? field = type as FIELD_ID?;

            if (field == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;

            if (field.HasValue)
            {
                switch (field.Value)
                {
                    // The linear division is stored as text and redrawn right away.
                    case FIELD_ID.LINEARE_UNTERTEILUNG: info.Lin_Teil = newValue; updateInteractiveControl();  break;
                    // The end forms are combo values and are written in `SetComboBoxValue`, so a
                    // string for them is ignored.
                    case FIELD_ID.BAUTEIL0_ENDFORM:break;
                    case FIELD_ID.BAUTEIL1_ENDFORM:break;
                    case FIELD_ID.VORNE: DataFieldConverter.ConvertFloatFromString(newValue, f => info.Languebv = f, s => info.Slanguebv = s); break;
                    case FIELD_ID.HINTEN: DataFieldConverter.ConvertFloatFromString(newValue, f => info.Languebh = f, s => info.Slanguebh = s); break;
                    case FIELD_ID.FUGEN_X: DataFieldConverter.ConvertFloatFromString(newValue, f => info.Fuge_X = f, s => info.Sfuge_X = s); updateInteractiveControl(); break;
                    // The two gaps have only string storage, so the text is kept as entered;
                    // `GetStringValue` decides later whether to show it as a number.
                    case FIELD_ID.FUGEN_X1: info.Sgap_X_Left = newValue; updateInteractiveControl(); break;
                    case FIELD_ID.FUGEN_X2: info.Sgap_X_Right = newValue; updateInteractiveControl(); break;

                    case FIELD_ID.FUGEN_Y: DataFieldConverter.ConvertFloatFromString(newValue, f => info.Fuge_Y = f, s => info.Sfuge_Y = s); updateInteractiveControl(); break;
                    // The check-box fields may also arrive as text: only "1" counts as true. This
                    // path does not refresh the painter, unlike `SetCheckBoxValue`.
                    case FIELD_ID.FUGEN_Y_OBEN: info.Fuge_O = newValue == "1" ? true : false; break;
                    case FIELD_ID.FUGEN_Y_UNTEN: info.Fuge_U = newValue == "1" ? true : false; break;
                    case FIELD_ID.BEARBEITUNGSTYP: DataFieldConverter.ConvertIntFromString(newValue, f => info.Wgtype = f, s => info.Swgtype = s); break;
                    case FIELD_ID.MASCHINENTYP: DataFieldConverter.ConvertIntFromString(newValue, f => info.Mach_Class = f, s => info.Smachclass = s); break;

                    // Strings
                    case FIELD_ID.INFO1: info.Info1 = newValue; break;
                    case FIELD_ID.INFO2: info.Info2 = newValue; break;
                    case FIELD_ID.BAUTEIL0_PROFILE: info.Prfnamese = newValue; break;
                    case FIELD_ID.BAUTEIL1_PROFILE: info.Prfnamebo = newValue; break;
                }
            }
        }

        /// <summary>
        /// Stores the `Index` of the chosen list element. Changing a component's processing option
        /// also re-evaluates which of its dependent fields are enabled.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? comboBox = type as FIELD_ID?;

            if (comboBox == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;
            switch (comboBox.Value)
            {
                case FIELD_ID.BAUTEIL0: info.Bearbeit = newValue.Index; updateBauteil0(info); break;
                case FIELD_ID.BAUTEIL1: info.Bearbeitbo = newValue.Index; updateBauteil1(info); break;
                case FIELD_ID.BAUTEIL0_ENDFORM: info.Endform = newValue.Index; break;
                case FIELD_ID.BAUTEIL1_ENDFORM: info.Endformbo = newValue.Index; break;
            }
        }

        /// <summary>
        /// Writes a top or bottom Y-gap flag and redraws the groove.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? checkBox = type as FIELD_ID?;

            if (checkBox == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;
            switch (checkBox.Value)
            {
                case FIELD_ID.FUGEN_Y_OBEN: info.Fuge_O = newValue; updateInteractiveControl(); break;
                case FIELD_ID.FUGEN_Y_UNTEN: info.Fuge_U = newValue; updateInteractiveControl(); break;
            }
        }

        /// <summary>
        /// Ids not listed, such as the combo fields, yield an empty string. Numeric fields are
        /// rendered from the numeric value together with its string companion.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;

            if (field == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;

            string value = string.Empty;
            double ret = 0.0;
            switch (field.Value)
            {
                case FIELD_ID.LINEARE_UNTERTEILUNG: value = info.Lin_Teil; break;
                case FIELD_ID.VORNE: value = DataFieldConverter.ConvertToString(info.Languebv, info.Slanguebv); break;
                case FIELD_ID.HINTEN: value = DataFieldConverter.ConvertToString(info.Languebh, info.Slanguebh); break;
                case FIELD_ID.FUGEN_X: value = DataFieldConverter.ConvertToString(info.Fuge_X, info.Sfuge_X); break;
                // A gap text that parses as an invariant number is shown as that number; otherwise
                // 0 is passed together with the text. For example, "3.5" is shown as the number
                // 3.5, while "-(Fx)" from `ConvertFugeXParams` takes the text branch.
                case FIELD_ID.FUGEN_X1: if (TryParseInvariantCulture(info.Sgap_X_Left, out ret, true)) value = DataFieldConverter.ConvertToString(ret); else value = DataFieldConverter.ConvertToString(0f, info.Sgap_X_Left); break;
                case FIELD_ID.FUGEN_X2: if (TryParseInvariantCulture(info.Sgap_X_Right, out ret, true)) value = DataFieldConverter.ConvertToString(ret); else value = DataFieldConverter.ConvertToString(0f, info.Sgap_X_Right); break;
                case FIELD_ID.FUGEN_Y: value = DataFieldConverter.ConvertToString(info.Fuge_Y, info.Sfuge_Y); break;
                case FIELD_ID.BEARBEITUNGSTYP: value = DataFieldConverter.ConvertToString(info.Wgtype, info.Swgtype); break;
                case FIELD_ID.MASCHINENTYP: value = DataFieldConverter.ConvertToString(info.Mach_Class, info.Smachclass); break;

                // Strings
                case FIELD_ID.INFO1: value = info.Info1; break;
                case FIELD_ID.INFO2: value = info.Info2; break;
            }
            return value;
        }

        /// <summary>
        /// Only the two Y-gap flags are check boxes; any other id returns false.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;

            if (fieldType == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;
            var value = false;

            switch (fieldType.Value)
            {
                case FIELD_ID.FUGEN_Y_OBEN: value = info.Fuge_O; break;
                case FIELD_ID.FUGEN_Y_UNTEN: value = info.Fuge_U; break;
            }
            return value;
        }

        /// <summary>
        /// Picks the help image shown for a focused field. Ids without a case, such as the two X
        /// gaps and the profile names, return null. So do processing options other than 0 and 1.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;

            if (fieldType == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;

            ImageSource imageSource = null;
            switch (fieldType.Value)
            {
                case FIELD_ID.BAUTEIL0:
                    switch (info.Bearbeit)
                    {
                        case 0: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE); break;
                        case 1: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE); break;
                    }
                    break;
                case FIELD_ID.BAUTEIL1:
                    switch (info.Bearbeitbo)
                    {
                        case 0: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE); break;
                        case 1: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE); break;
                    }
                    break;
                case FIELD_ID.LINEARE_UNTERTEILUNG: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_LINTEIL); break;
                case FIELD_ID.VORNE: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_ZUSAETZLNUTL_VO); break;
                case FIELD_ID.HINTEN: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_ZUSAETZLNUTL_HI); break;
                case FIELD_ID.FUGEN_X: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_FUGEN_X); break;
                case FIELD_ID.FUGEN_Y: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_FUGEN_Y); break;
                case FIELD_ID.FUGEN_Y_OBEN: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_FUGEN_OB); break;
                case FIELD_ID.FUGEN_Y_UNTEN: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_FUGEN_UN); break;
                case FIELD_ID.BEARBEITUNGSTYP: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE); break;
                case FIELD_ID.MASCHINENTYP: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE); break;
                case FIELD_ID.INFO1: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_INFO); break;
                case FIELD_ID.INFO2: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_INFO); break;
                // Both end-form fields share one image.
                case FIELD_ID.BAUTEIL0_ENDFORM:
                case FIELD_ID.BAUTEIL1_ENDFORM: imageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_NUTV_BEARB_ENDFORM); break;
            }
            return imageSource;
        }

        /// <summary>
        /// Returns the stored index for the processing and end-form combos and the profile name
        /// text for the profile combos; any other id returns null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;

            if (fieldType == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;

            object value = null;
            switch (fieldType.Value)
            {
                case FIELD_ID.BAUTEIL0: value = info.Bearbeit; break;
                case FIELD_ID.BAUTEIL1: value = info.Bearbeitbo; break;
                case FIELD_ID.BAUTEIL0_ENDFORM: value = info.Endform; break;
                case FIELD_ID.BAUTEIL1_ENDFORM: value = info.Endformbo; break;
                case FIELD_ID.BAUTEIL0_PROFILE: value = info.Prfnamese; break;
                case FIELD_ID.BAUTEIL1_PROFILE: value = info.Prfnamebo; break;
            }
            return value;
        }
        #endregion

        #region BE HAVIOURS

        /// <summary>
        /// Value 0 disables and value 1 enables the component 0 end-form and profile fields. Any
        /// other value leaves `showBauteil0` as it was, but it is still reapplied. The null checks
        /// let this run when those fields have not been built.
        /// </summary>
        private void updateBauteil0(INut_erb nutErb)
        {
            //show/hide bauteil0
            switch (nutErb.Bearbeit)
            {
                case 0:
                    _comboBauteil0.IsChanged = true;
                    showBauteil0 = false;
                break;
                case 1:
                    _comboBauteil0.IsChanged = true;
                    showBauteil0 = true;
                break;
                default:
                break;
            }

            if (_comboEndformBauteil0 != null)
            {
                _comboEndformBauteil0.Enabled = showBauteil0;
            }
                
            if (_profileBauteil0 != null)
            {
                _profileBauteil0.Enabled = showBauteil0;
            }
        }

        /// <summary>
        /// Same rule as `updateBauteil0`, applied to `Bearbeitbo` and the component 1 fields.
        /// </summary>
        private void updateBauteil1(INut_erb nutErb)
        {
            //show/hide bauteil1
            switch (nutErb.Bearbeitbo)
            {
                case 0:
                    _comboBauteil1.IsChanged = true;
                    showBauteil1 = false;
                    break;
                case 1:
                    _comboBauteil1.IsChanged = true;
                    showBauteil1 = true;
                    break;
                default:
                    break;
            }

            if(_comboEndformBauteil1 != null)
            {
                _comboEndformBauteil1.Enabled = showBauteil1;
            }

            if (_profileBauteil1 != null)
            {
                _profileBauteil1.Enabled = showBauteil1;
            }
        }

        /// <summary>
        /// Returns the maximum text length from the database column size of the field that stores
        /// the text. For numeric fields this is the S-prefixed string column. The two X gaps return
        /// 0, and every other id returns -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? field = type as FIELD_ID?;

            if (field == null || !(fields is INut_erb))
                throw new NotSupportedException();
            INut_erb info = (INut_erb)fields;
            int length = -1;
            switch (field.Value)
            {
                case FIELD_ID.INFO1:
                    length = info.GetFieldInfo("INFO1").ColumnSize;
                break;
                case FIELD_ID.INFO2:
                    length = info.GetFieldInfo("INFO2").ColumnSize;
                break;
                case FIELD_ID.FUGEN_X: 
                    length = info.GetFieldInfo("SFUGE_X").ColumnSize; 
                    break;
                case FIELD_ID.FUGEN_Y: 
                    length = info.GetFieldInfo("SFUGE_Y").ColumnSize; 
                    break;

                case FIELD_ID.MASCHINENTYP: 
                    length = info.GetFieldInfo("SMACHCLASS").ColumnSize; 
                    break;
                case FIELD_ID.VORNE: 
                    length = info.GetFieldInfo("SLANGUEBV").ColumnSize; 
                    break;
                case FIELD_ID.HINTEN: 
                    length = info.GetFieldInfo("SLANGUEBH").ColumnSize; 
                    break;
                case FIELD_ID.BEARBEITUNGSTYP: 
                    length = info.GetFieldInfo("SWGTYPE").ColumnSize; 
                    break;
                case FIELD_ID.FUGEN_X1:
                case FIELD_ID.FUGEN_X2:
                    length = 0;
                    break;
                case FIELD_ID.BAUTEIL0_PROFILE: 
                    length = info.GetFieldInfo("PRFNAMESE").ColumnSize; 
                break;
                case FIELD_ID.BAUTEIL1_PROFILE: 
                    length = info.GetFieldInfo("Prfnamebo").ColumnSize; ;
                break;
            }
            return length;
        }
        #endregion
        #region Callback triggers
        /// <summary>
        /// Reacts only to favourite combo boxes whose favourite type maps through
        /// `HistoryTranslation.GetRight` to a search type, and only when a message broker exists.
        /// It sends a navigation message to the history tree, with the combo itself as the callback
        /// handler.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            ElementManagerControl.ViewModel.PropertyGridViewModelElements.FavoriteComboBoxPropertyViewModel o = sender as FavoriteComboBoxPropertyViewModel;
            EnumShare.SelectedObjItemType? searchType = o != null ? HistoryTranslation.GetRight(o.FavoriteType) : null;
            if (o != null && searchType != null && _messageBroker != null) 
            {
                string name = string.Empty;
                if (!string.IsNullOrEmpty(o.Value))
                {
                    name = o.Value;
                    // A leading '#' is dropped before searching, so "#P1" is looked up as "P1".
                    if( name[0] == '#' ) name = name.Substring(1);
                }
                // propagate favorite button search click event to history tree control
                NavigateItemMessage nf = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = o,
                    CurrentType = ((EnumShare.SelectedObjItemType)searchType),
                    FieldId = o.FieldId,
                    FolderItem = name,
                };
                // `NewOne` is set on every message sent from here.
                nf.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(nf);
            }
        }

        #endregion

        #region Convertion helpers

        /// <summary>
        /// Gets fugeX params from _nuterb (only in init)
        /// </summary>
        private void ConvertFugeXParams()
        {
            // Takes the value of the X gap from its formula when `Sfuge_X` is filled, evaluated
            // through the API interface, and from `Fuge_X` otherwise. If no API interface
            // resolves, the value stays 0 and the gap goes to the right.
            double value = 0.0f;
            if( !string.IsNullOrEmpty(_nuterb.Sfuge_X))
            {   
                IimosAPIInterface apiInterface = null;
                // check if strign could be converted from config to double value
                if (ServiceLocator.TryResolve(out apiInterface))
                    apiInterface.GetFormulaValue(out value, _nuterb.Sfuge_X);
            }
            else
            {
                value = _nuterb.Fuge_X;
            }

            // A negative gap becomes a positive left gap and anything else becomes the right gap;
            // the other side is left unchanged. Example: with `Fuge_X` = -2 and no formula,
            // `Sgap_X_Left` becomes "2". A formula "a" that evaluates negative gives "-(a)".
            if( value < 0.0 )
            {
                if (!string.IsNullOrEmpty(_nuterb.Sfuge_X))
                {
                    _nuterb.Sgap_X_Left = string.Format(NumberFormatInfo.InvariantInfo, "-({0})", _nuterb.Sfuge_X);
                }
                else
                {
                    _nuterb.Sgap_X_Left = System.Convert.ToString(-1.0f * _nuterb.Fuge_X, NumberFormatInfo.InvariantInfo);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(_nuterb.Sfuge_X))
                {
                    _nuterb.Sgap_X_Right = _nuterb.Sfuge_X;
                }
                else
                {
                    _nuterb.Sgap_X_Right = System.Convert.ToString(_nuterb.Fuge_X, NumberFormatInfo.InvariantInfo);
                }
            }

            // Replaces all flag bits with 1, so the check in `FillGroupProperty_Konstruktion`
            // skips this conversion next time.
            _nuterb.Compflags = 1;
        }

        #endregion




        /// <summary>
        /// `selected` is cast to `PropertyItemFocusedMessage` without a check. A new bottom image
        /// control showing the focused item's image is created only when one already exists. The
        /// painter is redrawn in either case.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            ImageSource image = (selected as PropertyItemFocusedMessage).FocusedItem.Image;

            if (InteractiveControlBottom != null)
            {
                // refresh
                InteractiveControlBottom = new ImageControlViewModel();
                InteractiveControlBottom.Refresh(new[] { new InteractiveControlProperty() { Key = "IMAGE", Value = image } });
            }

            updateInteractiveControl();
        }

        /// <summary>
        /// Skipped when no top control is set; otherwise redraws the groove from the current
        /// record.
        /// </summary>
        private void updateInteractiveControl()
        {
            if (InteractiveControlTop != null)
            {
                InteractiveControlTop.Refresh(grooveConstructionControlParameters());
            }
        }

        /// <summary>
        /// Builds the seven key/value pairs the painter reads, always in this order and always from
        /// `_nuterb`.
        /// </summary>
        private InteractiveControlProperty[] grooveConstructionControlParameters()
        {
            InteractiveControlProperty[] table = new InteractiveControlProperty[7];

            for (int i = 0; i < table.Length; i++)
                table[i] = new InteractiveControlProperty();

            table[0].Key = "NAME";        table[0].Value = _nuterb.Name;
            table[1].Key = "LIN_TEIL";   table[1].Value = _nuterb.Lin_Teil;
            table[2].Key = "FUGE_O";      table[2].Value = _nuterb.Fuge_O ? "1" : "0";
            table[3].Key = "FUGE_U";      table[3].Value = _nuterb.Fuge_U ? "1" : "0";

            // The formula text of the Y gap wins; an empty one falls back to `Fuge_Y` formatted
            // with the invariant culture.
            table[4].Key = "SFUGE_Y";     table[4].Value = string.IsNullOrEmpty(_nuterb.Sfuge_Y) ? _nuterb.Fuge_Y.ToString(NumberFormatInfo.InvariantInfo) : _nuterb.Sfuge_Y;
            // Commas become dots, so a gap typed as "2,5" reaches the painter as "2.5".
            table[5].Key = "SGAP_X_LEFT";  table[5].Value = _nuterb.Sgap_X_Left.Replace(',', '.');
            table[6].Key = "SGAP_X_RIGHT"; table[6].Value = _nuterb.Sgap_X_Right.Replace(',', '.');

            return table;
        }
    }
}

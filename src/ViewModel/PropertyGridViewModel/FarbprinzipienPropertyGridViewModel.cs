/*
 * Edits a single render record in a property grid. FillPropertyGrid first loads the record by
 * name, or creates it. It gives blank price and factor fields default values, then copies the
 * colour, blend and texture values of the record's drawing material into a shared
 * MatFarbPrinzipien object. Only after that does it build the grid groups. The grid controls are
 * keyed by FIELD_ID, and the overridden Get and Set methods map each key to a field of the IRender
 * or of the shared material object. Changing the material combo reloads the material values and
 * refreshes the read-only colour controls. Saving first makes sure the material's drawing and data
 * entries exist, then updates or inserts the record.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using static WPFFramework.HelperClassen.ResourceHelper;
using static imos.Data.Model.Basisdaten.MatFarbPrinzipien;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using System.Windows.Media;
using StatusFlags = ElementManagerControl.ViewModel.ContentBaseItemViewModel.StatusFlags;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Holds at most one Render at a time in _render; later loads reuse that object and overwrite
    /// its fields rather than replacing it.
    /// </summary>
    public class FarbprinzipienPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region private Member
        private IimosFavoriteList _favouriteList = null;
        private IimosDataList _dataList = null;
        /// <summary>
        /// Stays null when no implementation is registered; SaveData, SaveAs, getMatDwg and
        /// retrieveMaterialDWG then skip all material work.
        /// </summary>
        private IimosAPIInterface _imosInterface = null;
        /// <summary>
        /// Created on demand by LoadRenderData or GetMainDataBaseItem; while it is null, both group
        /// builders return groups with no properties.
        /// </summary>
        protected Render _render = null;

        /// <summary>
        /// Kept as fields so UpdateMaterialControls can rewrite them after the material changes;
        /// they stay null when the helper reports no material drawing support, and Deinitialize
        /// clears them again.
        /// </summary>
        private NumTextBoxPropertyViewModel _intensity = null;
        private NumTextBoxPropertyViewModel _rot = null;
        private NumTextBoxPropertyViewModel _grun = null;
        private NumTextBoxPropertyViewModel _blau = null;
        private TextBoxPropertyViewModel _textur = null;
        private NumTextBoxPropertyViewModel _uberblendung = null;

        /// <summary>
        /// Filled from the drawing material by retrieveMaterialDWG, not from the render record; the
        /// colour, texture, blend and intensity controls show these values, and the helper below is
        /// built around this same instance.
        /// </summary>
        private MatFarbPrinzipien _matFarbprinzipien = null;
        private MatFarbPrinzipienHelper _matFarbprinzipienHelper = null;
        /// <summary>
        /// Kept so the price and factor controls can be reached after building; their visibility is
        /// set once from IsGuiEmPriceVisible when the group is built.
        /// </summary>
        private BasePropertyViewModel _prop_Cost = null;
        private BasePropertyViewModel _prop_CFactor = null;
        #endregion //private Member

        #region public Member
        /// <summary>
        /// Keys handed to the Create* helpers and switched on in every Get and Set override; a key
        /// missing from a switch gives the method's default (empty string, null, -1 or false), or
        /// no write at all.
        /// </summary>
        private enum FIELD_ID
        {
            ROTATION,
            SCALEFAKT,
            RENDER_MAT,
            CODE1,
            CODE2,
            CODE3,
            KOSTEN,
            KALKULATIONSFAKTOR,
            INTENSITY,
            ROT,
            GRUN,
            BLAU,
            TEXTUR,
            BLENDE,
            USEATWALL,
            USEATFLOOR,
            USEATCEILING,
            USEATWINDOW
        };
        #endregion //public Member

        #region public Operator
        /// <summary>
        /// The services are resolved once here; any that are not registered leave their field null.
        /// The helper is built after the material object so that both refer to the same instance.
        /// </summary>
        public FarbprinzipienPropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _imosInterface);
            ServiceLocator.TryResolve(out _favouriteList);

            _matFarbprinzipien = new MatFarbPrinzipien(); // initialize farbprinzipien with invalid-values 
            _matFarbprinzipienHelper = new MatFarbPrinzipienHelper(_matFarbprinzipien);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Drops the material controls so that a later refresh cannot write into controls belonging
        /// to a grid that has been torn down.
        /// </summary>
        protected override void Deinitialize()
        {
            _intensity = null;
            _rot = null;
            _grun = null;
            _blau = null;
            _textur = null;
            _uberblendung = null;

            base.Deinitialize();
        }

        /// <summary>
        /// Maps field keys to the same translated labels the grid uses. The keys are literal
        /// strings, not taken from FIELD_ID; the price entries use COST and CFACTOR rather than
        /// KOSTEN and KALKULATIONSFAKTOR. The colour, texture and CODE3 fields have no entry.
        /// </summary>
        public Dictionary<string, string> GetFieldDefinitionDictionary()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                {"RENDER_MAT",Translate(1207, "Material")},
                {"ROTATION",Translate(9405, "Drehung")},
                {"SCALEFAKT",Translate(9406, "Skalierung")},
                {"USEATWALL",  Translate(19834, "An Wänden verwenden") },
                {"USEATFLOOR", Translate(19836, "Auf Böden verwenden") },
                {"USEATCEILING", Translate(19835, "An Decken verwenden") },
                {"USEATWINDOW", Translate(24223, "An Fenster und Türen verwenden") },
                {"CODE1",  Translate(19729, "Farbcode 1") },
                {"CODE2",  Translate(19730, "Farbcode 2") },
                {"COST",Translate(19715, "Preis [€/ m²]")},
                {"CFACTOR", Translate(9365, "Kalkulationsfaktor") }
            };
            return dict;
        }

        /// <summary>
        /// The order matters: LoadRenderData must run first because it creates or fills _render and
        /// the material values, and both the preview image and the property groups read those.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            LoadRenderData(name);

            if (_render != null)
            {
                Name = _render.Name;
            }
            if (Image1 != null)
            {
                Image1 = null;
            }
            // The preview is built from the material of the record that was just loaded.
            Image1 = _matFarbprinzipienHelper.GetRenderMatImage(_render);

            Image2 = null;

            CreateProperies();
        }

        /// <summary>
        /// Builds the new groups completely before DestroyProperties releases the old ones, then
        /// swaps the collection. Change notifications are raised for Properties and also for
        /// PropertyGridVisible, which the view may bind to.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> propList = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel groupHead = FillDefaultSettings();
            groupHead.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            propList.Add(groupHead);

            GroupPropertyViewModel groupPrice = FillGroupProperty_CommercialInformation();
            groupPrice.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
            propList.Add(groupPrice);

            // Appended after the two fixed groups, so it always appears last.
            AddDbUsedByGroup(propList, _render);

            DestroyProperties();
            Properties = propList;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Adds the material block only when the helper reports material drawing support; otherwise
        /// only rotation, scaling and the four usage check boxes appear. EmptyPropertyViewModel
        /// entries act as spacers between the sections.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (_render != null)
            {
                if (_matFarbprinzipienHelper.SupportingMaterialDwg)
                {
                    ObservableCollection<DataListElement> entries = getMatDwg();
                    group.Properties.Add(CreateComboBox(1207, "Material", FIELD_ID.RENDER_MAT, _render, entries));
                    _intensity = CreateNumTextBox(7952, "Intensität", FIELD_ID.INTENSITY, _render);
                    _rot = CreateNumTextBox(7953, "Rot", FIELD_ID.ROT, _render);
                    _grun = CreateNumTextBox(7954, "Grün", FIELD_ID.GRUN, _render);
                    _blau = CreateNumTextBox(7955, "Blau", FIELD_ID.BLAU, _render);
                    _textur = CreateTextBox(7959, "Textur", FIELD_ID.TEXTUR, _render);
                    _uberblendung = CreateNumTextBox(7956, "Überblendung", FIELD_ID.BLENDE, _render);
                    // These show values taken from the drawing material, and SetStringValue has no
                    // case for their keys, so they are created disabled and edits could not be
                    // stored anyway.
                    _intensity.Enabled = false;
                    _rot.Enabled = false;
                    _grun.Enabled = false;
                    _blau.Enabled = false;
                    _textur.Enabled = false;
                    _uberblendung.Enabled = false;
                    group.Properties.Add(_intensity);
                    group.Properties.Add(_rot);
                    group.Properties.Add(_grun);
                    group.Properties.Add(_blau);
                    group.Properties.Add(_textur);
                    group.Properties.Add(_uberblendung);
                    group.Properties.Add(new EmptyPropertyViewModel());
                    // Called only after all six fields are assigned, so each CheckBool guard
                    // passes and the controls receive the current material values and visibility.
                    UpdateMaterialControls();
                }
                group.Properties.Add(CreateNumTextBox(9405, "Drehung", FIELD_ID.ROTATION, _render));
                // Passes FLOAT1 as the conversion type only for scaling; rotation uses the default
                // conversion.
                group.Properties.Add(CreateNumTextBox(9406, "Skalierung", FIELD_ID.SCALEFAKT, _render, NumBasePropertyViewModel.CONV_TYPE.FLOAT1));
                group.Properties.Add(new EmptyPropertyViewModel());
                group.Properties.Add(CreateCheckBox(19834, "An Wänden verwenden", FIELD_ID.USEATWALL, _render));
                group.Properties.Add(CreateCheckBox(19836, "Auf Böden verwenden", FIELD_ID.USEATFLOOR, _render));
                group.Properties.Add(CreateCheckBox(19835, "An Decken verwenden", FIELD_ID.USEATCEILING, _render));
                group.Properties.Add(CreateCheckBox(24223, "Auf Fenster und Türen verwenden", FIELD_ID.USEATWINDOW, _render));
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }

        /// <summary>
        /// The price and factor controls are always created and bound; IsGuiEmPriceVisible only
        /// decides whether they are shown.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_CommercialInformation()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19714, "Kaufmännische Informationen");
            group.Image = GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_COMMERCIAL_INFORMATION);

            if (_render != null)
            {
                group.Properties.Add(CreateVarTextBox(19729, "Farbcode 1", FIELD_ID.CODE1, _render));
                group.Properties.Add(CreateVarTextBox(19730, "Farbcode 2", FIELD_ID.CODE2, _render));
                _prop_Cost = CreateNumVarTextBox(19715, "Preis [€/ m²]", FIELD_ID.KOSTEN, _render);
                _prop_Cost.IsVisible = IsGuiEmPriceVisible;
                group.Properties.Add(_prop_Cost);
                _prop_CFactor = CreateNumVarTextBox(9365, "Kalkulationsfaktor", FIELD_ID.KALKULATIONSFAKTOR, _render);
                _prop_CFactor.IsVisible = IsGuiEmPriceVisible;
                group.Properties.Add(_prop_CFactor);
                group.Properties.Add(new EmptyPropertyViewModel());
            }
            return group;
        }

        /// <summary>
        /// Records with Sys set are reported as write-protected; with no record loaded the result
        /// is NONE.
        /// </summary>
        public StatusFlags GetStatus()
        {
            StatusFlags flags = StatusFlags.NONE;

            if (_render != null)
            {
                if (_render.Sys)
                {
                    flags |= StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return flags;
        }

        /// <summary>
        /// Makes sure the drawing and data entries for the chosen material exist before the record
        /// is written, so the stored render does not refer to a missing material. This step is
        /// skipped when the interface is missing, but Update still runs.
        /// </summary>
        public void SaveData()
        {
            if (_render != null)
            {
                if (_imosInterface != null)
                {
                    _imosInterface.EnsureMatDwgExistsForMaterial(_render.Render_Mat);
                    _imosInterface.EnsureMatDataExistsForMaterial(_render.Render_Mat);
                }
                _render.Update();
            }
        }

        /// <summary>
        /// The name is changed on the in-memory object before Insert, so from then on _render
        /// stands for the record under the new name.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_render != null)
            {
                if (_imosInterface != null)
                {
                    _imosInterface.EnsureMatDwgExistsForMaterial(_render.Render_Mat);
                    _imosInterface.EnsureMatDataExistsForMaterial(_render.Render_Mat);
                }
                _render.Name = newname;
                _render.Insert();
            }
        }

        /// <summary>
        /// Static so it can be called without a loaded grid. The database delete runs only for a
        /// non-empty name, but the favourite removal runs whenever the favourite list resolves,
        /// using the name exactly as given.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Render.Delete(sqlConnect, name, temporary);
            }
            IimosFavoriteList l = null;
            if (ServiceLocator.TryResolve(out l))
            {
                l.RemoveFavourite(EnumShare.FavoriteListType.RENDER, name);
            }
        }

        /// <summary>
        /// Returns the loaded record if there is one. Otherwise it creates a Render whose fields
        /// are read empty. Unlike LoadRenderData, this path does not refresh the material values.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_render == null)
            {
                _render = new Render(_sqlConnect);
                _render.ReadEmptyFields();
            }
            return _render;
        }
        #endregion //public Operator

        #region protected Operator
        /// <summary>
        /// Reuses the existing Render and reads the named record into it.
        /// </summary>
        public virtual void LoadRenderData(string renderName)
        {
            if (_render == null)
            {
                _render = new Render(_sqlConnect);
            }

            _render.Read(renderName);

            if (_render != null)
            {
                // A blank factor becomes "1" and a blank price becomes "0". For example, a record
                // saved with an empty price shows 0 in the grid, and SaveData would then write 0.
                if (string.IsNullOrWhiteSpace(_render.SCFactor))
                {
                    _render.SCFactor = "1";
                }

                if (string.IsNullOrWhiteSpace(_render.SCost))
                {
                    _render.SCost = "0";
                }
            }
            // Must follow Read so the material values come from the material of the newly loaded
            // record, not the previous one.
            retrieveMaterialDWG();
        }

        /// <summary>
        /// The pattern `type as FIELD_ID?` is null for any T other than FIELD_ID, so a wrong key
        /// type or a non-IRender object throws NotSupportedException. Every override below uses
        /// this same guard.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string value = string.Empty;
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }

            IRender render = fields as IRender;
            switch ((FIELD_ID)fieldType)
            {
                case FIELD_ID.ROTATION:
                    // Rotation and scaling are formatted through DataFieldConverter with a null
                    // second argument; code and price fields are returned as stored strings.
                    value = WPFFramework.HelperClassen.DataFieldConverter.ConvertToString(render.Rotation, null);
                    break;

                case FIELD_ID.SCALEFAKT:
                    value = WPFFramework.HelperClassen.DataFieldConverter.ConvertToString(render.Scalefakt, null);
                    break;

                case FIELD_ID.CODE1:
                    value = render.Code1;
                    break;

                case FIELD_ID.CODE2:
                    value = render.Code2;
                    break;

                case FIELD_ID.CODE3:
                    value = render.Code3;
                    break;

                case FIELD_ID.KOSTEN:
                    value = render.SCost;
                    break;

                case FIELD_ID.KALKULATIONSFAKTOR:
                    value = render.SCFactor;
                    break;

                // The colour, texture and blend cases ignore the passed record and read the shared
                // material object. double.ToString uses the current culture, so a blend factor of
                // 0.5 shows as "0,5" under a German culture.
                case FIELD_ID.BLAU:
                    value = _matFarbprinzipien.ColorBlue.ToString();
                    break;

                case FIELD_ID.ROT:
                    value = _matFarbprinzipien.ColorRed.ToString();
                    break;

                case FIELD_ID.GRUN:
                    value = _matFarbprinzipien.ColorGreen.ToString();
                    break;

                case FIELD_ID.TEXTUR:
                    value = _matFarbprinzipien.TextureFileName;
                    break;

                case FIELD_ID.BLENDE:
                    value = _matFarbprinzipien.BlendFactor.ToString();
                    break;

                case FIELD_ID.INTENSITY:
                    value = _matFarbprinzipien.ColorFactor.ToString();
                    break;
            }
            return value;
        }

        /// <summary>
        /// Reading the material value also rebuilds Image1 from the record passed in, so the
        /// preview follows whatever record the combo box is bound to.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            object value = null;
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            IRender render = fields as IRender;
            switch ((FIELD_ID)fieldType)
            {
                case FIELD_ID.RENDER_MAT:
                    value = render.Render_Mat;
                    if (Image1 != null)
                    {
                        Image1 = null;
                    }
                    Image1 = _matFarbprinzipienHelper.GetRenderMatImage(render);
                    break;
            }
            return value;
        }

        /// <summary>
        /// The image returned is a per-field icon for the label. The three code fields share the
        /// same icon, USEATWINDOW gets the NO_IMAGE resource, and the colour and texture fields get
        /// null.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            ImageSource image = null;
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            switch ((FIELD_ID)fieldType)
            {
                case FIELD_ID.ROTATION:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_MAPPING_DREHUNG);
                    break;

                case FIELD_ID.SCALEFAKT:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_MAPPING_TRANSF);
                    break;

                case FIELD_ID.RENDER_MAT:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_MATERIAL);
                    break;

                case FIELD_ID.USEATCEILING:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_USEATCEILING);
                    break;

                case FIELD_ID.USEATWINDOW:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;

                case FIELD_ID.USEATFLOOR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_USEATFLOOR);
                    break;

                case FIELD_ID.USEATWALL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_USEATWALL);
                    break;

                case FIELD_ID.CODE1:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_FARBCODE);
                    break;

                case FIELD_ID.CODE2:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_FARBCODE);
                    break;

                case FIELD_ID.CODE3:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_FARBCODE);
                    break;

                case FIELD_ID.KOSTEN:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_KALKULATION_KOSTEN);
                    break;

                case FIELD_ID.KALKULATIONSFAKTOR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_KALKULATION_KFAKTOR);
                    break;
            }
            return image;
        }

        /// <summary>
        /// For the text fields, the limit is the database column size of the named field. Every
        /// other key, such as ROTATION, returns -1.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            IRender contentRender = fields as IRender;
            int size = -1;
            switch ((FIELD_ID)fieldType)
            {
                case FIELD_ID.CODE1:
                    size = contentRender.GetFieldInfo("Code1").ColumnSize;
                    break;

                case FIELD_ID.CODE2:
                    size = contentRender.GetFieldInfo("Code2").ColumnSize;
                    break;

                case FIELD_ID.CODE3:
                    size = contentRender.GetFieldInfo("Code3").ColumnSize;
                    break;

                case FIELD_ID.KOSTEN:
                    size = contentRender.GetFieldInfo("SCost").ColumnSize;
                    break;

                case FIELD_ID.KALKULATIONSFAKTOR:
                    size = contentRender.GetFieldInfo("SCFactor").ColumnSize;
                    break;
            }
            return size;
        }

        /// <summary>
        /// Validates the key and record type, then hands off to the private overload, which has a
        /// typed signature.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            return GetCheckBoxValue(fields as IRender, (FIELD_ID)fieldType);
        }

        /// <summary>
        /// Any key other than the four usage flags yields false.
        /// </summary>
        private bool GetCheckBoxValue(IRender render, FIELD_ID type)
        {
            bool result = false;
            switch (type)
            {
                case FIELD_ID.USEATWALL:
                    result = render.UseAtWall;
                    break;

                case FIELD_ID.USEATFLOOR:
                    result = render.UseAtFloor;
                    break;

                case FIELD_ID.USEATCEILING:
                    result = render.UseAtCeiling;
                    break;

                case FIELD_ID.USEATWINDOW:
                    result = render.UseAtWindow;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The numeric fields are assigned inside the converter's callback, so Rotation and
        /// Scalefakt change only when the converter calls it. Price and factor are stored as raw
        /// strings with no parsing. Colour, texture and blend have no case, so writes to them are
        /// dropped.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            IRender render = fields as IRender;
            switch ((FIELD_ID)fieldType)
            {
                case FIELD_ID.ROTATION:
                    WPFFramework.HelperClassen.DataFieldConverter.ConvertFloatFromString(
                        newValue,
                        (f) => { render.Rotation = f; },
                        null);
                    break;

                case FIELD_ID.SCALEFAKT:
                    WPFFramework.HelperClassen.DataFieldConverter.ConvertFloatFromString(
                        newValue,
                        (f) => { render.Scalefakt = f; },
                        null);
                    break;

                case FIELD_ID.CODE1:
                    render.Code1 = newValue;
                    break;

                case FIELD_ID.CODE2:
                    render.Code2 = newValue;
                    break;

                case FIELD_ID.CODE3:
                    render.Code3 = newValue;
                    break;

                case FIELD_ID.KOSTEN:
                    render.SCost = newValue;
                    break;

                case FIELD_ID.KALKULATIONSFAKTOR:
                    render.SCFactor = newValue;
                    break;
            }
        }

        /// <summary>
        /// The order matters: the key is stored first, retrieveMaterialDWG then reads the values of
        /// the new material, and UpdateMaterialControls pushes them into the controls. Reversing
        /// the last two steps would show the previous material's values.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            IRender render = fields as IRender;
            switch ((FIELD_ID)fieldType)
            {
                case FIELD_ID.RENDER_MAT:
                    // The key is the material name, because getMatDwg sets Key and Name to the
                    // same string.
                    render.Render_Mat = newValue.Key;
                    retrieveMaterialDWG();
                    UpdateMaterialControls();
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (!fieldType.HasValue || !(fields is IRender))
            {
                throw new NotSupportedException();
            }
            SetCheckBoxValue(fields as IRender, (FIELD_ID)fieldType, newValue);
        }

        /// <summary>
        /// Keys outside the four usage flags are ignored without error.
        /// </summary>
        private void SetCheckBoxValue(IRender render, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.USEATWALL:
                    render.UseAtWall = newValue;
                    break;

                case FIELD_ID.USEATFLOOR:
                    render.UseAtFloor = newValue;
                    break;

                case FIELD_ID.USEATCEILING:
                    render.UseAtCeiling = newValue;
                    break;

                case FIELD_ID.USEATWINDOW:
                    render.UseAtWindow = newValue;
                    break;
            }
        }
        #endregion //protected

        #region private function
        /// <summary>
        /// Turns the drawing's material names into combo entries, numbering Index from 0 in the
        /// order returned. For example, names X and Y become (X, 0) and (Y, 1). The list is empty
        /// when the interface is missing or the call returns false.
        /// </summary>
        private ObservableCollection<DataListElement> getMatDwg()
        {
            String[] mats;
            ObservableCollection<DataListElement> lst = new ObservableCollection<DataListElement>();
            if (_imosInterface != null && _imosInterface.GetDwgRenderMatList(out mats))
            {
                int index = 0;
                foreach (var i in mats)
                {
                    DataListElement el = new DataListElement { Name = i, Index = index++, Key = i };
                    lst.Add(el);
                }
            }
            return lst;
        }

        /// <summary>
        /// Copies the six output values for the record's current material into the shared material
        /// object. When the interface is missing, it returns and leaves the previous values in
        /// place, which are the constructor's initial values if nothing was loaded.
        /// </summary>
        private void retrieveMaterialDWG()
        {
            double colorFactor, blendFactor, red, green, blue;
            string texture;
            if (_imosInterface == null)
            {
                return;
            }
            _imosInterface.GetDwgRenderMatInfo(_render.Render_Mat, out colorFactor, out blendFactor, out texture, out red, out green, out blue);
            _matFarbprinzipien.ColorBlue = blue;
            _matFarbprinzipien.ColorGreen = green;
            _matFarbprinzipien.ColorRed = red;
            _matFarbprinzipien.ColorFactor = colorFactor;
            _matFarbprinzipien.BlendFactor = blendFactor;
            _matFarbprinzipien.TextureFileName = texture;
        }

        /// <summary>
        /// Each block is gated by CheckBool on the control existing; when a control is null, the
        /// message is logged and that control is skipped. A control is shown only while Render_Mat
        /// is non-empty. IsChanged is reset so this programmatic refresh is not treated as a user
        /// edit.
        /// </summary>
        private void UpdateMaterialControls()
        {
            if (imosLogging.CheckBool(_rot != null, CoderE.MODE_NODAT, SeverityE.IMPORTANT,
                "FarbprinzipienPropertyGridViewModel.UpdateMaterialControls(): _rot == <null>"))
            {
                _rot.IsVisible = !String.IsNullOrEmpty(_render.Render_Mat);
                _rot.Value = _matFarbprinzipien.ColorRed.ToString();
                _rot.IsChanged = false;
            }

            if (imosLogging.CheckBool(_grun != null, CoderE.MODE_NODAT, SeverityE.IMPORTANT,
                    "FarbprinzipienPropertyGridViewModel.UpdateMaterialControls(): _grun == <null>"))
            {
                _grun.IsVisible = !String.IsNullOrEmpty(_render.Render_Mat);
                _grun.Value = _matFarbprinzipien.ColorGreen.ToString();
                _grun.IsChanged = false;
            }

            if (imosLogging.CheckBool(_blau != null, CoderE.MODE_NODAT, SeverityE.IMPORTANT,
                "FarbprinzipienPropertyGridViewModel.UpdateMaterialControls(): _blau == <null>"))
            {
                _blau.IsVisible = !String.IsNullOrEmpty(_render.Render_Mat);
                _blau.Value = _matFarbprinzipien.ColorBlue.ToString();
                _blau.IsChanged = false;
            }

            if (imosLogging.CheckBool(_intensity != null, CoderE.MODE_NODAT, SeverityE.IMPORTANT,
                    "FarbprinzipienPropertyGridViewModel.UpdateMaterialControls(): _intensity == <null>"))
            {
                _intensity.IsVisible = !String.IsNullOrEmpty(_render.Render_Mat);
                // Intensity displays ColorFactor, matching the INTENSITY case in GetStringValue.
                _intensity.Value = _matFarbprinzipien.ColorFactor.ToString();
                _intensity.IsChanged = false;
            }

            if (imosLogging.CheckBool(_textur != null, CoderE.MODE_NODAT, SeverityE.IMPORTANT,
                "FarbprinzipienPropertyGridViewModel.UpdateMaterialControls(): _textur == <null>"))
            {
                _textur.IsVisible = !String.IsNullOrEmpty(_render.Render_Mat);
                // The texture is assigned as a file name string, without the number formatting
                // used by the other five controls.
                _textur.Value = _matFarbprinzipien.TextureFileName;
                _textur.IsChanged = false;
            }

            if (imosLogging.CheckBool(_uberblendung != null, CoderE.MODE_NODAT, SeverityE.IMPORTANT,
                    "FarbprinzipienPropertyGridViewModel.UpdateMaterialControls(): _uberblendung == <null>"))
            {
                // Visibility follows the same non-empty material test as the other controls, so
                // clearing the material hides the whole block.
                _uberblendung.IsVisible = !String.IsNullOrEmpty(_render.Render_Mat);
                _uberblendung.Value = _matFarbprinzipien.BlendFactor.ToString();
                _uberblendung.IsChanged = false;
            }
        }
        #endregion //private function
    }
}

/*
 * Shows one descriptor record, loaded by name, as an editable property grid. FillPropertyGrid
 * calls LoadData, then CreateProperties, which builds a values grid and then the basic-settings
 * group from FillDefaultSettings. Edits come back through the overridden Get/Set hooks, keyed by
 * FIELD_ID and always given the descriptor as the data object. The type combo box reads the
 * default view of DescTypeList, and FilterDescType narrows that view to one type group. Each type
 * change rebuilds the default-value field, the preview-length visibility and the top interactive
 * control. Saving deletes the stored rows by name and inserts them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler;
using ElementManagerControl.Services.DataType;
using ElementManagerControl.Services.Interactive;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Descriptor;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;
using imosLibrary.imos.Translation.Constraints;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using Descriptor = imos.Data.Model.Descriptor.Descriptor;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using WPFFramework.Constraints;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class Descriptoren_2_0PropertyGridViewModel : BasePropertyGridViewModel,
        ISetSampDimAble
    {

        #region DI

        /// <summary>
        /// Resolved lazily from the ServiceLocator on first read; the setter lets another instance
        /// be injected instead.
        /// </summary>
        private IimosDataList _dataList;
        public IimosDataList DataList
        {
            get
            {
                if (_dataList == null)
                    _dataList = ServiceLocator.Resolve<IimosDataList>();

                return _dataList;
            }
            set { _dataList = value; }
        }

        private DataTypeFieldGenerator _gen;

        /// <summary>
        /// Created lazily with ValueField "Lindiv", the same member that SetComboBoxValue clears on
        /// DefaultDescriptorValue and SetInteractiveControl reads from the focused value.
        /// </summary>
        public DataTypeFieldGenerator Gen
        {
            get
            {
                if (_gen == null)
                    _gen = new SimpleDataTypeFieldGenerator()
                    {
                        ValueField = "Lindiv",
                        FavoriteHandler = new EmFavoriteHandler(),
                        VarHandler = new EmVarHandler()
                    };
                return _gen;
            }
            set { _gen = value; }
        }

        private InteractiveControlHandlerFactory _interactiveControlHandlerFactory;
        /// <summary>
        /// Has no setter, so the factory is created once on first use and then reused for every
        /// later handler.
        /// </summary>
        public InteractiveControlHandlerFactory InteractiveControlHandlerFactory
        {
            get
            {
                if (_interactiveControlHandlerFactory == null)
                    _interactiveControlHandlerFactory = new InteractiveControlHandlerFactory();
                return _interactiveControlHandlerFactory;
            }
        }

        private DataTypeHandlerFactory _dataTypeHandlerFactory;
        public DataTypeHandlerFactory DataTypeHandlerFactory
        {
            get
            {
                if (_dataTypeHandlerFactory == null)
                    _dataTypeHandlerFactory = new DataTypeHandlerFactory();
                return _dataTypeHandlerFactory;
            }

            set { _dataTypeHandlerFactory = value; }
        }

        private IEnumLocalizer _enumLocalizer;
        public IEnumLocalizer EnumLocalizer
        {
            get
            {
                if (_enumLocalizer == null)
                    _enumLocalizer = ServiceLocator.Resolve<IEnumLocalizer>();
                return _enumLocalizer;
            }
            set { _enumLocalizer = value; }
        }

        /// <summary>
        /// Filled in the constructor through TryResolve and used only by the instance DeleteData to
        /// drop the favourite entry.
        /// </summary>
        private IimosFavoriteList _favouriteList = null;

        #endregion

        #region Member

        /// <summary>
        /// Set by LoadData or GetMainDataBaseItem; this is the object that the base class passes as
        /// fields to every Get/Set hook.
        /// </summary>
        protected Descriptor _descriptor;

        private Descriptoren_2_0ValuesGridViewModel _descriptorValuesGruppe;

        /// <summary>
        /// These fields keep the created property view models so that SetComboBoxValue can later
        /// change their visibility, label or selection, or replace them.
        /// </summary>
        private NumTextBoxPropertyViewModel _sampdim;
        private ComboBoxPropertyViewModel _descType;
        private ComboBoxPropertyViewModel _descTypeGroup;
        private BasePropertyViewModel _defaultDescriptorValueVM;

        /// <summary>
        /// Kept so that a type change can put the regenerated default-value field back at the same
        /// index in this group.
        /// </summary>
        private GroupPropertyViewModel _groupSettings;

        public Descriptoren_2_0ValuesGridViewModel DescriptorValuesGruppe
        {
            get { return _descriptorValuesGruppe; }
            set { _descriptorValuesGruppe = value; }
        }

        /// <summary>
        /// When true, CreateProperties leaves out the values grid and FillDefaultSettings leaves
        /// out the default-value field.
        /// </summary>
        public bool IsImport { get; set; }
        #endregion

        #region ComboBox

        private ObservableCollection<DataListElement> _descTypeList = null;
        public ObservableCollection<DataListElement> DescTypeList
        {
            // Loaded once; because the same collection instance is used, the filter set on its
            // default view affects every later read through DescTypeListViewCasted.
            get { return _descTypeList ?? (_descTypeList = DataList.GetList(IMOSDATALIST_TYPE.DESC_TYPE)); }
        }

        /// <summary>
        /// Enumerates the default view, so it yields only the types that pass the current group
        /// filter, and Count() gives the number of types in the selected group.
        /// </summary>
        public IEnumerable<DataListElement> DescTypeListViewCasted
        {
            get
            {
                return
                    CollectionViewSource.GetDefaultView(DescTypeList)
                        .Cast<DataListElement>();
            }
        }
        #endregion

        #region InteractiveControl

        private IInteractiveHandler _interactiveHandler;
        public IInteractiveHandler InteractiveHandler
        {
            get { return _interactiveHandler; }
            // The old top control is disposed before the new handler's Control1 replaces it; the
            // InteractiveControlTop setter then raises the change notification.
            set
            {
                _interactiveHandler = value;
                if (InteractiveControlTop != null)
                    InteractiveControlTop.Dispose();
                InteractiveControlTop = InteractiveHandler.Control1;
            }
        }

        private BaseInteracviteControlViewModel _interactiveControlTop;
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get { return _interactiveControlTop; }
            set
            {
                _interactiveControlTop = value;
                OnPropertyChanged(() => InteractiveControlTop);
            }
        }

        private BaseInteracviteControlViewModel _interactiveControlBottom;
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set
            {
                _interactiveControlBottom = value;
                OnPropertyChanged(() => InteractiveControlBottom);
            }
        }
        #endregion

        /// <summary>
        /// Tells the generic property view models which descriptor field they edit; the value comes
        /// back as T in the Get/Set hooks.
        /// </summary>
        private enum FIELD_ID
        {
            KOMMENTAR = 0,
            SAMPDIM,
            DESC_TYPE,
            DESC_TYPE_GROUPED
        }

        /// <summary>
        /// Read through the values grid on each access, so it needs CreateProperties to have built
        /// DescriptorValuesGruppe first.
        /// </summary>
        public IDescriptorValues DefaultDescriptorValue
        {
            get
            {
                return DescriptorValuesGruppe.DescriptorValuesCollection.InitialDefaultDescriptorValue;
 
            }
        } 

        #region Constructors

        public Descriptoren_2_0PropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _favouriteList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The values grid and the top control are disposed and then cleared, so a later
        /// Deinitialize or CreateProperties does not dispose them a second time.
        /// </summary>
        protected override void Deinitialize()
        {
            if (DescriptorValuesGruppe != null)
                DescriptorValuesGruppe.Dispose();
            DescriptorValuesGruppe = null;

            if (InteractiveControlTop != null)
                InteractiveControlTop.Dispose();
            InteractiveControlTop = null;

            base.Deinitialize();
        }
        #endregion

        /// <summary>
        /// Reuses an existing descriptor object and reads it by name. A stored type of 0 is
        /// replaced with 11 before any code casts the type or looks it up in DescTypeList.
        /// </summary>
        public virtual void LoadData(string name)
        {
            if (_descriptor == null)
                _descriptor = new Descriptor(_sqlConnect);
            _descriptor.Read(name);

            if (_descriptor.Desc_Type == 0)
                _descriptor.Desc_Type = 11;
        }

        /// <summary>
        /// The grid takes its name from the loaded record rather than from the argument, and only
        /// after LoadData has run.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            LoadData(name);
            if (_descriptor != null)
                this.Name = _descriptor.Name;
            CreateProperties();
        }

        /// <summary>
        /// Replaces the values grid with one built for the current name and type. It must run
        /// before FillDefaultSettings, because DefaultDescriptorValue reads from this grid.
        /// </summary>
        public void CreateProperties()
        {
            if (DescriptorValuesGruppe != null)
                DescriptorValuesGruppe.Dispose();
            DescriptorValuesGruppe = null;
            DescriptorValuesGruppe = new Descriptoren_2_0ValuesGridViewModel(_descriptor.Name, _descriptor.Desc_Type);

            // Seeds the linear-division preview length from SampDim. Registering this object as
            // SampDimAble lets the values grid write a length back through SetSampDim.
            DescriptorValuesGruppe.DescriptorValuesCollection.LinearDivisionControlVM.Length = _descriptor.SampDim;
            DescriptorValuesGruppe.DescriptorValuesCollection.SampDimAble = this;
            
            var properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel groupDefaultSettings = FillDefaultSettings();
            groupDefaultSettings.Icon =
                ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            properties.Add(groupDefaultSettings);

            if (!IsImport)
                properties.Add(DescriptorValuesGruppe);

            // The used-by group is appended last, after the settings group and the optional values
            // grid.
            AddDbUsedByGroup(properties, _descriptor);

            // The old properties are destroyed before the new collection is assigned and
            // announced, so the view never holds both sets.
            base.DestroyProperties();
            this.Properties = properties;
            this.OnPropertyChanged(() => this.Properties);
            this.OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Builds the basic-settings group and stores it in _groupSettings, so that later type
        /// changes can edit this same group.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            _groupSettings = new GroupPropertyViewModel();
            _groupSettings.Label = Translate(19713, "Grundeinstellungen");
            _groupSettings.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox(9362, "Kommentar", FIELD_ID.KOMMENTAR, _descriptor);
            _groupSettings.Properties.Add(comment);

            _descTypeGroup = CreateComboBox(1040, "Typ", FIELD_ID.DESC_TYPE_GROUPED, _descriptor, DataList.GetList(IMOSDATALIST_TYPE.DESC_TYPE_GROUPED));
            _groupSettings.Properties.Add(_descTypeGroup);

            // The filter must be set before FindDescTypeElement and the visibility count, because
            // both read the filtered view. Otherwise the label would come from the wrong group.
            FilterDescType(_descriptor);
            DataListElement currentDescTypeElement = FindDescTypeElement(_descriptor);
            // The label is the localized name of the group that the current type's element belongs
            // to, taken from its Data cast to DescriptorTypeEGrouped.
            _descType = CreateComboBox(EnumLocalizer.Translate(((DescriptorTypeEGrouped)currentDescTypeElement.Data)),
                FIELD_ID.DESC_TYPE, _descriptor, DescTypeList);
            // If the selected group holds a single type, the type combo box is hidden, because the
            // grouped combo box already decides the type.
            _descType.IsVisible = DescTypeListViewCasted.Count() > 1;
            _groupSettings.Properties.Add(_descType);

            _sampdim = CreateNumTextBox(9908, "Vorschaulänge", FIELD_ID.SAMPDIM, _descriptor);
            // The preview length is shown only for LINEAR_DIVISION; SetComboBoxValue evaluates the
            // same test again after each type change.
            _sampdim.IsVisible = ((DescriptorTypeE)DescriptorTypeE.LINEAR_DIVISION == (DescriptorTypeE)_descriptor.Desc_Type);

            _groupSettings.Properties.Add(_sampdim);

            if(!IsImport)
            {
                // Builds an editor that matches the descriptor type and is bound to the default
                // value held in the values grid.
                _defaultDescriptorValueVM = Gen.GenerateField(Translate(8201, "Default"), _descriptor.Desc_Type, DefaultDescriptorValue);
                _groupSettings.Properties.Add(_defaultDescriptorValueVM);
            }

            _groupSettings.Properties.Add(new EmptyPropertyViewModel());
            
            // Builds the top interactive control for the current type with no focused item, so
            // value-specific input is empty.
            SetInteractiveControl(null, null);
            return _groupSettings;
        }

        #region PropertyGrid
        /// <summary>
        /// Returns NONE when no descriptor is loaded; a system record adds DATA_WRITE_PROTECTED.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags res = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_descriptor != null)
            {
                if (_descriptor.Sys)
                    res |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return res;
        }

        /// <summary>
        /// Saves by replacing: the values grid deletes its rows, the descriptor row is deleted by
        /// name with temporary false and inserted again, then the values and the default value are
        /// written.
        /// </summary>
        public void SaveData()
        {
            if (_descriptor != null)
            {
                _descriptorValuesGruppe.DeleteData();
                Descriptor.Delete(_sqlConnect, _descriptor.Name, false);
                _descriptor.Insert();
                if (_descriptorValuesGruppe != null)
                    _descriptorValuesGruppe.SaveAll();              

                DefaultDescriptorValue.Insert();
            }
        }

        /// <summary>
        /// Renames the in-memory record and inserts it under the new name, without deleting the old
        /// rows. The values and the default value are then written under the new name as well.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_descriptor != null)
            {
                _descriptor.Name = newname;
                _descriptor.Insert();
                if (_descriptorValuesGruppe != null)
                    _descriptorValuesGruppe.SaveAs(newname);               

                DefaultDescriptorValue.Name = newname;
                DefaultDescriptorValue.Insert();
            }
        }

        /// <summary>
        /// Returns true only when Descriptor.Delete reports more than zero deleted rows. Only in
        /// that case is the favourite entry removed, keyed by this.Name rather than by itemName.
        /// </summary>
        public bool DeleteData(string itemName)
        {
            bool res = false;

            _descriptorValuesGruppe.DeleteData();
            if (Descriptor.Delete(_sqlConnect, itemName, false) > 0)
            {
                _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.DESCRIPTORS, this.Name);
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Null or empty names are skipped, so no delete call is issued for them.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
                Descriptor.Delete(sqlConnect, name, temporary);
        }
        #endregion

        /// <summary>
        /// Throws NotSupportedException unless T is FIELD_ID and the data object implements
        /// IDescriptor.
        /// </summary>
        protected override System.Windows.Media.ImageSource GetImage<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? typeOfValue = type as FIELD_ID?;
            ImageSource res = null;
            if (!typeOfValue.HasValue || fields as IDescriptor == null)
                throw new System.NotSupportedException();

            if (fields as IDescriptor != null)
            {
                IDescriptor deskr = (IDescriptor)fields;
                res = GetDeskriptorImage(deskr, typeOfValue.Value);
            }
            return res;
        }

        /// <summary>
        /// Only the comment field has an image; every other field id gives null.
        /// </summary>
        private ImageSource GetDeskriptorImage(IDescriptor deskr, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BODEN);
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns the comment, or the preview length converted to text; any other field id gives
        /// an empty string.
        /// </summary>
        protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? typeOfValue = type as FIELD_ID?;
            if (!typeOfValue.HasValue || fields as IDescriptor == null)
                throw new System.NotSupportedException();

            Descriptor data = fields as Descriptor;
            string res = string.Empty;

            if (typeOfValue.HasValue)
            {
                switch (typeOfValue.GetValueOrDefault())
                {
                    case FIELD_ID.KOMMENTAR:
                        res = data.Comment;
                        break;

                    case FIELD_ID.SAMPDIM:
                        res = DataFieldConverter.ConvertToString(data.SampDim);
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// The comment length comes from the COMMENT column size. Any other field id is logged as
        /// not implemented and gives 0.
        /// </summary>
        protected override int GetStringLength<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? typeOfValue = type as FIELD_ID?;
            if (!typeOfValue.HasValue || fields as IDescriptor == null)
                throw new System.NotSupportedException();

            ImosDataBase data = fields as ImosDataBase;
            int res = 0;

            if (typeOfValue.HasValue)
            {
                switch (typeOfValue.Value)
                {
                    case FIELD_ID.KOMMENTAR:
                        res = data.GetFieldInfo("COMMENT").ColumnSize;
                        break;

                    default:
                        imosLogging.Log(CoderE.IMP_GUI, SeverityE.IMP_VALERR, String.Format("Descriptoren_2_0PropertyGridViewModel.GetStringLength(ICMSRawMat, FIELD_ID): type {0} not implemented, res == 0", type));
                        res = 0;
                        break;
                }

            }
            return res;
        }

        protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {
            FIELD_ID? typeOfValue = type as FIELD_ID?;
            if (!typeOfValue.HasValue || fields as IDescriptor == null)
                throw new System.NotSupportedException();

            IDescriptor data = fields as IDescriptor;

            if (typeOfValue.HasValue)
            {
                switch (typeOfValue.GetValueOrDefault())
                {
                    case FIELD_ID.KOMMENTAR:
                        data.Comment = newValue;
                        break;

                    // Only when the float conversion reports success is the new length also pushed
                    // to the top control, and only if that control is a
                    // LinearDivisionControlViewModel. This keeps the preview in step with the text
                    // box.
                    case FIELD_ID.SAMPDIM:
                        if (DataFieldConverter.ConvertFloatFromString(newValue, f =>
                        {
                            data.SampDim = f;
                        }))
                        {
                            LinearDivisionControlViewModel binVM = InteractiveControlTop as LinearDivisionControlViewModel;
                            if (binVM != null)
                            {
                                binVM.Length = data.SampDim;
                            }
                        }
                        break;

                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Returns combo-box keys as strings. For example, type 11 gives "11" for DESC_TYPE, while
        /// DESC_TYPE_GROUPED gives the group number from the matched element's Data.
        /// </summary>
        protected override object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? typeOfValue = type as FIELD_ID?;
            if (!typeOfValue.HasValue || fields as IDescriptor == null)
                throw new System.NotSupportedException();

            Descriptor data = fields as Descriptor;
            object res = null;
            if (typeOfValue.HasValue)
            {
                switch (typeOfValue.GetValueOrDefault())
                {
                    case FIELD_ID.DESC_TYPE:
                        res = System.Convert.ToString(data.Desc_Type);
                        break;
                    case FIELD_ID.DESC_TYPE_GROUPED:
                        res = System.Convert.ToString((int)FindDescTypeElement(data).Data);
                        break;
                    default:
                        break;
                }

            }
            return res;
        }

        /// <summary>
        /// Looks the type up by its numeric key within the currently filtered view.
        /// </summary>
        private DataListElement FindDescTypeElement(Descriptor model)
        {
            string key = System.Convert.ToString(model.Desc_Type);
            return FindDescTypeElement(key);
        }

        /// <summary>
        /// Falls back to the first visible element when the key is not in the filtered view. If the
        /// view is empty, the result is null.
        /// </summary>
        private DataListElement FindDescTypeElement(string key)
        {
            IEnumerable<DataListElement> liste = DescTypeListViewCasted;
            DataListElement result = liste.FirstOrDefault(i => i.Key.Equals(key));
            if (result == null)
                result = liste.FirstOrDefault();
            return result;
        }

        protected override void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? typeOfValue = type as FIELD_ID?;
            if (!typeOfValue.HasValue || fields as IDescriptor == null)
                throw new System.NotSupportedException();

            Descriptor data = fields as Descriptor;

            if (typeOfValue.HasValue)
            {
                switch (typeOfValue.GetValueOrDefault())
                {
                    // A null selection is ignored. Otherwise the new type is passed to the values
                    // grid, and the old default value is cleared, since it was written for the
                    // previous type.
                    case FIELD_ID.DESC_TYPE:
                        if(newValue != null)
                        {
                            data.Desc_Type = int.Parse(newValue.Key);
                            _descriptorValuesGruppe.DescType = data.Desc_Type;

                            DefaultDescriptorValue.Lindiv = "";

                            // The index is -1 when the default-value field was never added, as in
                            // import mode, so no replacement happens then. Otherwise the
                            // regenerated field keeps its old position.
                            int index = _groupSettings.Properties.IndexOf(_defaultDescriptorValueVM);
                            if (index >= 0)
                            {
                                _groupSettings.Properties.Remove(_defaultDescriptorValueVM);

                                _defaultDescriptorValueVM = Gen.GenerateField(Translate(26062, "DEFAULT"), _descriptor.Desc_Type, DefaultDescriptorValue);
                                _groupSettings.Properties.Insert(index, _defaultDescriptorValueVM);
                            }

                            _sampdim.IsVisible = ((DescriptorTypeE)DescriptorTypeE.LINEAR_DIVISION == (DescriptorTypeE)data.Desc_Type);

                            // The top interactive control is rebuilt for the new type, with no
                            // focused item.
                            SetInteractiveControl(null, null);
                        }
                        break;

                    case FIELD_ID.DESC_TYPE_GROUPED:
                        // Narrows the type list to the chosen group. If the current type is not in
                        // that group, the first type of the group is selected in the type combo
                        // box.
                        FilterDescType(newValue.Key);

                        //preselect first element of grouped type
                        IEnumerable<DataListElement> liste = DescTypeListViewCasted;
                        var elem = liste.FirstOrDefault(i => i.Key.Equals(System.Convert.ToString(data.Desc_Type)));
                        if(elem == null)
                        {
                            elem = liste.FirstOrDefault();
                            _descType.SelectItem(elem.Key);
                        }

                        // The visibility and the label are recomputed against the new filter, just
                        // as FillDefaultSettings does.
                        _descType.IsVisible = DescTypeListViewCasted.Count() > 1;
                        _descType.Label = EnumLocalizer.Translate(((DescriptorTypeEGrouped)System.Convert.ToInt32(newValue.Key)));
                        break;
                }
            }
        }

        /// <summary>
        /// Searches the unfiltered DescTypeList, so the current type is found even if the active
        /// filter excludes it. Its group number (Data) then becomes the new filter key.
        /// </summary>
        private void FilterDescType(Descriptor model)
        {
            string key = System.Convert.ToString(model.Desc_Type);
            DataListElement result = DescTypeList.FirstOrDefault(i => i.Key.Equals(key));
            FilterDescType(System.Convert.ToString((int)result.Data));
        }

        private void FilterDescType(string key)
        {
            // An element passes when its Data, converted to int and then to text, equals the key.
            // For example, key "3" keeps only the elements whose Data is 3.
            CollectionViewSource.GetDefaultView(DescTypeList).Filter = i => { return System.Convert.ToString((int)(i as DataListElement).Data).Equals(key); };
        }

        /// <summary>
        /// When nothing is loaded yet, a new descriptor is created and given empty fields, so
        /// callers always receive an object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_descriptor == null)
            {
                _descriptor = new Descriptor(_sqlConnect);
                _descriptor.ReadEmptyFields();
            }

            return _descriptor;
        }

        /// <summary>
        /// Chooses the handler by descriptor type. LINEAR_DIVISION gets a LinDivHandler built from
        /// the focused LinDiv text box, which may be null, and the preview-length field.
        /// </summary>
        private void SetInteractiveControl(DescriptorValues data, PropertyItemFocusedMessage focused)
        {
            IInteractiveHandler handler = null;
            switch ((DescriptorTypeE)_descriptor.Desc_Type)
            {
                case DescriptorTypeE.LINEAR_DIVISION:
                    handler = new InteractiveLinDivHandler(new LinDivHandler(focused?.FocusedItem as LinDivTextBoxPropertyViewModel, _sampdim));
                    break;

                case DescriptorTypeE.SDV_DV:
                case DescriptorTypeE.DIST_DV:
                case DescriptorTypeE.DIFF_DV:
                case DescriptorTypeE.VOL_DV:
                case DescriptorTypeE.FORM_DV:
                case DescriptorTypeE.MASS_DV:
                case DescriptorTypeE.VELOCITY_DV:
                case DescriptorTypeE.COUNT_DV:
                case DescriptorTypeE.SHAPE_DV:
                case DescriptorTypeE.MIX_RATE:
                    
                    // The descriptor type number is cast by value to CONNEXTRAATTR_DATATYPE_ENUM.
                    // The handler is then given the focused value's Lindiv, or an empty string
                    // when no value is focused.
                    Services.DataType.Constraints.IDataTypeHandler dTypeHandler = DataTypeHandlerFactory.Create((CONNEXTRAATTR_DATATYPE_ENUM)_descriptor.Desc_Type);

                    handler = InteractiveControlHandlerFactory.Create(dTypeHandler.Get((data == null ? string.Empty : data.Lindiv)));
                    break;

                default:
                    handler = new InteractiveNullHandler();
                    break;
            }

            // Types without a specific handler get the null handler, whose Control1 is replaced
            // here by an image control.
            var dummyHandler = handler as InteractiveNullHandler;
            if (dummyHandler != null)
            {
                dummyHandler.Control1 = new ImageControlViewModel()
                {
                    Image = GetImageSourceByDescType((DescriptorTypeE)_descriptor.Desc_Type),
                };
            }

            // Assigning the handler disposes the previous top control and shows the new one.
            InteractiveHandler = handler;
        }

        private ImageSource GetImageSourceByDescType(DescriptorTypeE desc_Type)
        {
            return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);
        }

        /// <summary>
        /// Ignores anything that is not a PropertyItemFocusedMessage. The controls are rebuilt only
        /// when focus moves to a different item, compared by reference. If the focused item's data
        /// is not a DescriptorValues, data is null.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            var message = selected as PropertyItemFocusedMessage;

            if (message == null)
                return;

            if (!ReferenceEquals(this._focusedElement, message.FocusedItem))
            {
                var data = message.FocusedItem.ImosData as DescriptorValues;

                SetInteractiveControl(data, message);
                _focusedElement = message.FocusedItem;
                var image = message.FocusedItem.Image;
                SetBottomImage(image);
                
                this.FieldText = message.FocusedItem.FieldText;
            }
        }

        /// <summary>
        /// Disposes the previous bottom control and then creates a fresh image control, which gets
        /// the image under the "IMAGE" key.
        /// </summary>
        private void SetBottomImage(ImageSource image)
        {
            if(InteractiveControlBottom != null)
                InteractiveControlBottom.Dispose();

            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(new[]
            {
                new InteractiveControlProperty()
                {
                    Key = "IMAGE",
                    Value = image
                }
            });
        }

        /// <summary>
        /// Called back through ISetSampDimAble; the length is written into the preview-length text
        /// box as text using float.ToString().
        /// </summary>
        public void SetSampDim(float length)
        {
            this._sampdim.Value = length.ToString();
        }
    }
}

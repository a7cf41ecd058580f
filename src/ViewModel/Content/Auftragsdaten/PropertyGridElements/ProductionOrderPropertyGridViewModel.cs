/*
 * Shows one production order record as a property grid of two groups of text-box rows, and loads,
 * saves, copies and deletes that record. FillTheGrid loads a record by name or by ID into the
 * shared _productionorder field and then calls CreateProperies, which builds both groups from that
 * field. The load must therefore come before the build. SaveData, SaveAs, DeleteData and GetStatus
 * all work on that same field. The generic overrides accept only FIELD_ID keys on an
 * IProductionOrder record and map each key to a getter, a setter, an image and a column length.
 * SetControlSettings and GetControlSettings store and restore which groups are expanded, keyed by
 * each group's position among the group rows.
 */
using imos.Base;
using imos.Data;
using imos.Data.Model.Production;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ProductionOrderPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Holds the record that every method here reads or writes. FillTheGrid replaces it on each
        /// call, and GetMainDataBaseItem creates it if it is still null.
        /// </summary>
        protected ProductionOrder _productionorder;
        public ProductionOrder ProductionOrder
        {
            get => _productionorder;
            set => _productionorder = value;
        }

        /// <summary>
        /// Starts as true. The property only reads and writes this field.
        /// </summary>
        protected bool _isInternalMode = true;
        public bool IsInternallMode
        {
            get => _isInternalMode;
            set => _isInternalMode = value;
        }

        /// <summary>
        /// Loads the record by its ID column, because FillTheGrid receives mode 1.
        /// </summary>
        public void FillPropertyGridByID(string _ID)
        {
            FillTheGrid(_ID, 1);
        }

        /// <summary>
        /// Loads the record by its NAMESAVEAS column, because FillTheGrid receives mode 0.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            FillTheGrid(name, 0);
        }

        /// <summary>
        /// creates the Display of the selected Item 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="iMode">= 0 zero indeicates that the write/Read uses the name, != 0 indicates that the element name is used the read/write als ID</param>
        public void FillTheGrid(string name, int iMode)
        {
            // The header images are reset on every fill, so nothing is left over from the previous
            // record.
            this.Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONTACTS);

            this.Image2 = null;
            // Only 0 selects the lookup by name. Any other value, such as 1 or -1, selects the
            // lookup by ID.
            if (iMode == 0)
            {
                _productionorder = LoadProductionOrderData(name);
            }
            else
            {
                _productionorder = LoadProductionOrderByID(name);
            }
            // Both loaders return a new object even when nothing matches, so this test fails only
            // when an override returns null. In that case Name and NameMaxLength keep their
            // previous values.
            if (_productionorder != null)
            {
                this.Name = _productionorder.Name;
                // The name's length limit is the NAME column size, which is the same lookup
                // GetStringLength uses for FIELD_ID.NAME.
                NameMaxLength = _productionorder.GetFieldInfo("NAME").ColumnSize;
            }

            // The grid is rebuilt even when the name or ID is empty. The loader then skips Read,
            // and the rows show whatever the new, unread object holds.
            CreateProperies();
        }

        /// <summary>
        /// Restores expansion state by position, counting group rows only, so rows of other types
        /// do not move the count. For example, with two groups and the settings {"0": false}, the
        /// first group collapses and the second is left as it is. Call this after CreateProperies,
        /// because a rebuild creates new groups with IsExpanded set to true.
        /// </summary>
        public void SetControlSettings(Dictionary<string, bool> _settings)
        {
            // The position advances only when a group row is found, so the keys match the
            // numbering that GetControlSettings produces.
            int iPos = 0;
            foreach (var i in Properties)
            {
                if (i != null && i is GroupPropertyViewModel)
                {
                    GroupPropertyViewModel _gpvm = i as GroupPropertyViewModel;
                    // A missing key leaves that group's current IsExpanded value unchanged, so a
                    // dictionary with fewer entries than groups is accepted.
                    if (_settings.ContainsKey(iPos.ToString()))
                    {
                        _gpvm.IsExpanded = _settings[iPos.ToString()];
                    }
                    iPos++;
                }
            }

        }

        /// <summary>
        /// Produces the keys that SetControlSettings reads back. For the two groups built by
        /// CreateProperies these are "0" for the order group and "1" for the additional-information
        /// group, each mapped to whether that group is expanded.
        /// </summary>
        public Dictionary<string, bool> GetControlSettings()
        {
            Dictionary<string, bool> _settings = new Dictionary<string, bool>();
            int iPos = 0;
            foreach (var i in Properties)
            {
                if (i != null && i is GroupPropertyViewModel)
                {
                    GroupPropertyViewModel _gpvm = i as GroupPropertyViewModel;
                    // Add would throw on a repeated key, but iPos rises after each add, so every
                    // key is unique.
                    _settings.Add(iPos.ToString(), _gpvm.IsExpanded);
                    iPos++;
                }
            }
            return _settings;
        }

        /// <summary>
        /// If no record has been loaded yet, creates one and calls ReadEmptyFields on it, then
        /// stores it in _productionorder. Later calls, and SaveData, then work on this same object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_productionorder == null)
            {
                _productionorder = new ProductionOrder(_sqlConnect);
                _productionorder.ReadEmptyFields();
            }

            return _productionorder;
        }
        /// <summary>
        /// // erster Row ist immer der Row in dem der Content wechselt = Grouppropertyviewmodel_Element
        /// </summary>
        public void CreateProperies()
        {
            // The new rows are collected in a separate collection and swapped in at the end, so
            // bindings see one replacement instead of many single additions.
            var _properties = new ObservableCollection<BasePropertyViewModel>();

            // The order group is added first and the additional-information group second. This
            // order fixes their positions 0 and 1, which the control-settings keys depend on.
            GroupPropertyViewModel _pvgOrderProperties = FillGroupProperty_Order();
            _pvgOrderProperties.Icon = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPCUSTOMER_16);
            _properties.Add(_pvgOrderProperties);

            GroupPropertyViewModel _pvgZusatzProperties = FillGroupProperty_Zusatzinformationen();
            _pvgZusatzProperties.Icon = ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPCUSTOMER_16);
            _properties.Add(_pvgZusatzProperties);


            // Runs while Properties still refers to the old rows, before the new collection is
            // assigned.
            this.DestroyProperties();
            this.Properties = _properties;
            // Raises change notifications for both Properties and PropertyGridVisible, so bindings
            // read the new rows and the visibility again.
            this.OnPropertyChanged(() => Properties);
            this.OnPropertyChanged(() => PropertyGridVisible);

        }

        /// <summary>
        /// Always returns a new ProductionOrder. It does not report whether a matching row was
        /// found, so the caller cannot tell a miss from a hit.
        /// </summary>
        public virtual ProductionOrder LoadProductionOrderByID(string _ID)
        {
            var _restatement = new ProductionOrder(_sqlConnect);
            imos.Data.WhereTemplate _whereTerm = new imos.Data.WhereTemplate();
            _whereTerm.ID = "ID";
            _whereTerm.Value = _ID;
            // Read runs only when the ID is non-empty. For null or an empty string the object is
            // returned unread.
            if (!string.IsNullOrEmpty(_ID))
                _restatement.Read(_whereTerm);
            return _restatement;
        }

        /// <summary>
        /// Searches the NAMESAVEAS column, not NAME. Empty or null input skips Read, just as the ID
        /// lookup does.
        /// </summary>
        public virtual ProductionOrder LoadProductionOrderData(string ElementName)
        {
            var _restatement = new ProductionOrder(_sqlConnect);
            imos.Data.WhereTemplate _whereTerm = new imos.Data.WhereTemplate();
            _whereTerm.ID = "NAMESAVEAS";
            _whereTerm.Value = ElementName;
            if (!string.IsNullOrEmpty(ElementName))
                _restatement.Read(_whereTerm);
            return _restatement;
        }


        /// <summary>
        /// Adds DATA_WRITE_PROTECTED whenever a record object exists, so the result is either NONE
        /// or NONE | DATA_WRITE_PROTECTED. The loaders return non-null objects, so after any
        /// FillTheGrid the flag is set.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var retVal = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_productionorder != null)
            {
                retVal |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the in-memory record back with Update. When no record is held, it does nothing.
        /// </summary>
        public void SaveData()
        {
            if (_productionorder != null)
            {
                _productionorder.Update();
            }
        }

        /// <summary>
        /// Assigns a new Guid and the new name to the same object before Insert, so a new row is
        /// written. Afterwards the object stands for the copy, and later SaveData or DeleteData
        /// calls act on the copy, not the row it was copied from.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_productionorder != null)
            {
                _productionorder.Id = Guid.NewGuid();
                _productionorder.Name = newname;
                _productionorder.Insert();
            }
        }

        /// <summary>
        /// Deletes by the ID column using the object's current Id, which after SaveAs is the copy's
        /// Id. The object itself stays in _productionorder.
        /// </summary>
        public void DeleteData()
        {
            if (_productionorder != null)
            {
                var _where = new WhereTemplate();
                _where.ID = "ID";
                _where.Value = _productionorder.Id;
                _productionorder.Delete(_where);
            }
        }


        //////////////////////////////////////////////   extend functionality //////////////////////////////////

        private enum FIELD_ID
        {
            /// <summary>
            /// Each value selects one record field in the switches below. The two groups place
            /// TEXTLONG through RESPONSE, both dates, PRODUCTIONSTATUS and INFO1 to INFO10, but not
            /// NAME or STATUS.
            /// </summary>
            NAME,
            STATUS,
            DATE_CREATE,
            TEXTLONG,
            STARTTIME,
            ENDTIME,
            AUFWAND,
            RESPONSE,
            INFO1,
            INFO2,
            INFO3,
            INFO4,
            INFO5,
            INFO6,
            INFO7,
            INFO8,
            INFO9,
            INFO10,
            DATE_PRODUCTION,
            PRODUCTIONSTATUS
        }

        /// <summary>
        /// When the key is not a FIELD_ID, the as-cast to FIELD_ID? gives null. That case, or a
        /// record that is not an IProductionOrder, throws NotSupportedException.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var _fieldID = type as FIELD_ID?;
            if (((_fieldID == null) || !(fields is IProductionOrder)))
                throw new NotSupportedException();
            return GetStringValue((IProductionOrder)fields, _fieldID.Value);
        }

        /// <summary>
        /// Returns text fields unchanged and formats both dates with ToShortDateString. STATUS, and
        /// any value without a case, gives an empty string.
        /// </summary>
        private string GetStringValue(IProductionOrder productionOrder, FIELD_ID type)
        {
            string _retVal = string.Empty;
            switch (type)
            {
                case FIELD_ID.NAME:
                    _retVal = productionOrder.Name;
                    break;
                case FIELD_ID.TEXTLONG:
                    _retVal = productionOrder.Textlong;
                    break;
                case FIELD_ID.STARTTIME:
                    _retVal = productionOrder.Starttime;
                    break;
                case FIELD_ID.ENDTIME:
                    _retVal = productionOrder.Endtime;
                    break;
                case FIELD_ID.AUFWAND:
                    _retVal = productionOrder.Aufwand;
                    break;
                case FIELD_ID.RESPONSE:
                    _retVal = productionOrder.Response;
                    break;
                case FIELD_ID.INFO1:
                    _retVal = productionOrder.Info1;
                    break;
                case FIELD_ID.INFO2:
                    _retVal = productionOrder.Info2;
                    break;
                case FIELD_ID.INFO3:
                    _retVal = productionOrder.Info3;
                    break;
                case FIELD_ID.INFO4:
                    _retVal = productionOrder.Info4;
                    break;
                case FIELD_ID.INFO5:
                    _retVal = productionOrder.Info5;
                    break;
                case FIELD_ID.INFO6:
                    _retVal = productionOrder.Info6;
                    break;
                case FIELD_ID.INFO7:
                    _retVal = productionOrder.Info7;
                    break;
                case FIELD_ID.INFO8:
                    _retVal = productionOrder.Info8;
                    break;
                case FIELD_ID.INFO9:
                    _retVal = productionOrder.Info9;
                    break;
                case FIELD_ID.INFO10:
                    _retVal = productionOrder.Info10;
                    break;
                case FIELD_ID.PRODUCTIONSTATUS:
                    _retVal = productionOrder.ProductionStatus;
                    break;
                case FIELD_ID.DATE_CREATE:
                    // ToShortDateString uses the current culture, so the same date can appear
                    // differently on machines with different regional settings.
                    _retVal = productionOrder.Date_Create.ToShortDateString();
                    break;
                case FIELD_ID.DATE_PRODUCTION:
                    _retVal = productionOrder.Date_Production.ToShortDateString();
                    break;

                default:
                    break;
            }

            return _retVal;
        }

        /// <summary>
        /// Applies the same guard as the getter: only a FIELD_ID key on an IProductionOrder record
        /// gets past it.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var _fieldID = type as FIELD_ID?;
            if (((_fieldID == null) || !(fields is IProductionOrder)))
                throw new NotSupportedException();
            SetStringValue((IProductionOrder)fields, _fieldID.Value, newValue);
        }

        /// <summary>
        /// Copies text into the matching field and parses the two dates. STATUS, and any value
        /// without a case, is ignored.
        /// </summary>
        private void SetStringValue(IProductionOrder productionorder, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.NAME:
                    productionorder.Name = newValue;
                    break;
                case FIELD_ID.TEXTLONG:
                    productionorder.Textlong = newValue;
                    break;
                case FIELD_ID.STARTTIME:
                    productionorder.Starttime = newValue;
                    break;
                case FIELD_ID.ENDTIME:
                    productionorder.Endtime = newValue;
                    break;
                case FIELD_ID.AUFWAND:
                    productionorder.Aufwand = newValue;
                    break;
                case FIELD_ID.RESPONSE:
                    productionorder.Response = newValue;
                    break;
                case FIELD_ID.INFO1:
                    productionorder.Info1 = newValue;
                    break;
                case FIELD_ID.INFO2:
                    productionorder.Info2 = newValue;
                    break;
                case FIELD_ID.INFO3:
                    productionorder.Info3 = newValue;
                    break;
                case FIELD_ID.INFO4:
                    productionorder.Info4 = newValue;
                    break;
                case FIELD_ID.INFO5:
                    productionorder.Info5 = newValue;
                    break;
                case FIELD_ID.INFO6:
                    productionorder.Info6 = newValue;
                    break;
                case FIELD_ID.INFO7:
                    productionorder.Info7 = newValue;
                    break;
                case FIELD_ID.INFO8:
                    productionorder.Info8 = newValue;
                    break;
                case FIELD_ID.INFO9:
                    productionorder.Info9 = newValue;
                    break;
                case FIELD_ID.INFO10:
                    productionorder.Info10 = newValue;
                    break;
                case FIELD_ID.PRODUCTIONSTATUS:
                    productionorder.ProductionStatus = newValue;
                    break;
                case FIELD_ID.DATE_CREATE:
                    // Convert.ToDateTime parses with the current culture and throws
                    // FormatException on text it cannot read. A null string gives
                    // DateTime.MinValue. The text shown by the getter's ToShortDateString
                    // therefore parses back on the same culture.
                    productionorder.Date_Create = Convert.ToDateTime(newValue);
                    break;
                case FIELD_ID.DATE_PRODUCTION:
                    productionorder.Date_Production = Convert.ToDateTime(newValue);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Applies the same guard as the other generic overrides before dispatching on the key.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var _fieldID = type as FIELD_ID?;
            if (_fieldID == null || !(fields is IProductionOrder))
                throw new NotSupportedException();
            return GetImage((IProductionOrder)fields, _fieldID.Value);
        }

        /// <summary>
        /// Every key that has a case gets the NO_IMAGE resource. STATUS, and any value without a
        /// case, returns null.
        /// </summary>
        private ImageSource GetImage(IProductionOrder productionorder, FIELD_ID type)
        {
            ImageSource _retVal = null;
            switch (type)
            {
                case FIELD_ID.NAME:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DATE_CREATE:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.TEXTLONG:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.STARTTIME:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ENDTIME:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.AUFWAND:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RESPONSE:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO1:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO2:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO3:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO4:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO5:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO6:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO7:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO8:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO9:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INFO10:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PRODUCTIONSTATUS:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DATE_PRODUCTION:
                    _retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;

                default:
                    break;
            }

            return _retVal;
        }

        /// <summary>
        /// Applies the same guard as the other generic overrides, then looks up a length limit for
        /// the key.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var _fieldID = type as FIELD_ID?;
            if (((_fieldID == null) || !(fields is IProductionOrder)))
                throw new NotSupportedException();
            return GetStringLength((IProductionOrder)fields, _fieldID.Value);
        }

        /// <summary>
        /// Looks up the column size by a name string that matches the enum member's name. Both
        /// dates and STATUS have no case, so they fall to the default.
        /// </summary>
        private int GetStringLength(IProductionOrder productionorder, FIELD_ID type)
        {
            int _retVal = 0;
            switch (type)
            {
                case FIELD_ID.NAME:
                    _retVal = productionorder.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.TEXTLONG:
                    _retVal = productionorder.GetFieldInfo("TEXTLONG").ColumnSize;
                    break;
                case FIELD_ID.STARTTIME:
                    _retVal = productionorder.GetFieldInfo("STARTTIME").ColumnSize;
                    break;
                case FIELD_ID.ENDTIME:
                    _retVal = productionorder.GetFieldInfo("ENDTIME").ColumnSize;
                    break;
                case FIELD_ID.AUFWAND:
                    _retVal = productionorder.GetFieldInfo("AUFWAND").ColumnSize;
                    break;
                case FIELD_ID.RESPONSE:
                    _retVal = productionorder.GetFieldInfo("RESPONSE").ColumnSize;
                    break;
                case FIELD_ID.INFO1:
                    _retVal = productionorder.GetFieldInfo("INFO1").ColumnSize;
                    break;
                case FIELD_ID.INFO2:
                    _retVal = productionorder.GetFieldInfo("INFO2").ColumnSize;
                    break;
                case FIELD_ID.INFO3:
                    _retVal = productionorder.GetFieldInfo("INFO3").ColumnSize;
                    break;
                case FIELD_ID.INFO4:
                    _retVal = productionorder.GetFieldInfo("INFO4").ColumnSize;
                    break;
                case FIELD_ID.INFO5:
                    _retVal = productionorder.GetFieldInfo("INFO5").ColumnSize;
                    break;
                case FIELD_ID.INFO6:
                    _retVal = productionorder.GetFieldInfo("INFO6").ColumnSize;
                    break;
                case FIELD_ID.INFO7:
                    _retVal = productionorder.GetFieldInfo("INFO7").ColumnSize;
                    break;
                case FIELD_ID.INFO8:
                    _retVal = productionorder.GetFieldInfo("INFO8").ColumnSize;
                    break;
                case FIELD_ID.INFO9:
                    _retVal = productionorder.GetFieldInfo("INFO9").ColumnSize;
                    break;
                case FIELD_ID.INFO10:
                    _retVal = productionorder.GetFieldInfo("INFO10").ColumnSize;
                    break;
                case FIELD_ID.PRODUCTIONSTATUS:
                    _retVal = productionorder.GetFieldInfo("PRODUCTIONSTATUS").ColumnSize;
                    break;
                default:
                    // For example, a request for DATE_CREATE or DATE_PRODUCTION ends up here, logs
                    // a warning and returns 0.
                    imosLogging.Log(CoderE.NONE, SeverityE.W, $"{nameof(ProductionOrderPropertyGridViewModel)}.{nameof(GetStringLength)}(IProductionOrder, {nameof(FIELD_ID)}): type {type} not implemented, res == 0");
                    _retVal = 0;
                    break;
            }

            return _retVal;
        }

        /// <summary>
        /// Allgemeine Zuordnungen
        /// </summary>
        /// <returns></returns>
        public GroupPropertyViewModel FillGroupProperty_Order()
        {
            // The label comes from Translate with a text number and a fallback text. The group
            // starts expanded, and SetControlSettings may collapse it afterwards.
            var retval = new GroupPropertyViewModel()
            {
                Label = Translate(19627, "Betriebsauftrag"),
                IsExpanded = true,
            };
            // Without a record the group is returned with no rows, but it still counts as position
            // 0 for the control settings.
            if (_productionorder != null)
            {
                // Each row takes a translation number, a fallback label, the FIELD_ID that the get
                // and set overrides dispatch on, and the record the row is bound to.
                retval.Properties.Add(CreateTextBox<FIELD_ID>(1220, "Beschreibung", FIELD_ID.TEXTLONG, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(19524, "Starttermin", FIELD_ID.STARTTIME, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(19628, "Endtermin", FIELD_ID.ENDTIME, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(19629, "Aufwand", FIELD_ID.AUFWAND, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(19630, "Verantwortlich", FIELD_ID.RESPONSE, _productionorder));
                // The two date rows go through the date branches, so they show short-date text and
                // store their input through Convert.ToDateTime.
                retval.Properties.Add(CreateTextBox<FIELD_ID>(11102, "Erstellungsdatum", FIELD_ID.DATE_CREATE, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(19150, "Produktionsstart", FIELD_ID.DATE_PRODUCTION, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(1252, "Status", FIELD_ID.PRODUCTIONSTATUS, _productionorder));

                // The group's last row is an empty property entry, added after its text boxes.
                retval.Properties.Add(new EmptyPropertyViewModel());
            }
            return retval;
        }

        /// <summary>
        /// Zusatzeinformationen
        /// </summary>
        /// <returns></returns>
        public GroupPropertyViewModel FillGroupProperty_Zusatzinformationen()
        {
            // Builds the second group, at position 1 for the control settings, with its own
            // translated label, and starts it expanded.
            var retval = new GroupPropertyViewModel()
            {
                Label = Translate(19148, "Zusatzinformationen"),
                IsExpanded = true,
            };
            // As in the order group, a null record leaves this group without rows.
            if (_productionorder != null)
            {
                // INFO1 to INFO10 use the consecutive translation numbers 10062 to 10071, in the
                // same order as the rows.
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10062, "Info1", FIELD_ID.INFO1, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10063, "Info2", FIELD_ID.INFO2, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10064, "Info3", FIELD_ID.INFO3, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10065, "Info4", FIELD_ID.INFO4, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10066, "Info5", FIELD_ID.INFO5, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10067, "Info6", FIELD_ID.INFO6, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10068, "Info7", FIELD_ID.INFO7, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10069, "Info8", FIELD_ID.INFO8, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10070, "Info9", FIELD_ID.INFO9, _productionorder));
                retval.Properties.Add(CreateTextBox<FIELD_ID>(10071, "Info10", FIELD_ID.INFO10, _productionorder));

                // As in the order group, the last row added is an empty property entry.
                retval.Properties.Add(new EmptyPropertyViewModel());
            }
            return retval;
        }
    }
}

/*
 * Edits one calculation-scheme record (CalcSheme) in a property grid. FillPropertyGrid loads the
 * record by name, then CreateProperies builds four groups of editors: base settings, overhead
 * surcharge, material surcharge and catalogue price. Each editor is created with a FIELD_ID key,
 * and the template overrides at the end switch on that key to read or write the matching CalcSheme
 * property. The record's InitPriceMode decides which of the three calculation groups is enabled,
 * and changing it through its combo box re-runs that check at once. SaveData, SaveAs and
 * DeleteData persist the record. Before a record marked as standard is written, a plain SQL update
 * clears the standard flag on every row.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Overrides the base grid's template accessors, which receive the record as IimosData and the
    /// field key as a generic argument.
    /// </summary>
    public class KalkulationsprinzipPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Lokale deklarationen, Constanten...
        /// </summary>
        //...................................
        private IimosDataList _dataList;
        /// <summary>
        /// Holds the rounding combo box so SetComboBoxValue can mark it changed. It is null until a
        /// base-settings group has been built, and each rebuild of that group replaces it.
        /// </summary>
        private ComboBoxPropertyViewModel _rundungcombo;
        /// <summary>
        /// Set only in the constructor. It decides whether FillDefaultSettings offers the
        /// web-service price-mode list; the external variant always uses the normal list.
        /// </summary>
        bool bEnableWebService = false;

        
        //...................................

        #region PROPERTIES
        /// <summary>
        /// Properties, Felder für die Databinds.....
        /// </summary>
        //...................................

 
        private IApplicationSettings settings;

        #endregion
        /// <summary>
        /// The setter only swaps the record; the grid keeps showing the old editors until
        /// CreateProperies runs again.
        /// </summary>
        public CalcSheme Calcsheme
        {
            get { return _calcsheme; }
            set { _calcsheme = value; }
        }
        protected CalcSheme _calcsheme;
        /// <summary>
        /// Read by CreateProperies to choose the reduced external base-settings group.
        /// FillPropertyGrid resets it to false, so set it after that call and rebuild with
        /// CreateProperies.
        /// </summary>
        public bool ExternalMode 
        {
            get { return _externalmode; }
            set { _externalmode = value; } 
        }
        protected bool _externalmode;
        public string ExternalOrdername
        {
            get { return _externalordername; }
            set { _externalordername = value; }
        }
        protected string _externalordername = string.Empty;
        //...................................
        #region SUBCLASSE FIELD_ID
        private enum FIELD_ID
        {
            /// <summary>
            /// Keys that the Create* helpers pass on and that the template overrides switch on.
            /// Each accessor handles only its own subset: STANDARD is handled only by the checkbox
            /// accessors, and ARTCALCMODE, INITPRICEMODE and RNDPREC only by the combo-box
            /// accessors.
            /// </summary>
            NAME = 0,
            STANDARD,
            COMMENT,
            MGKVAL,
            FGKVAL,
            EXFKVAL,
            GEWVAL,
            PROVVAL,
            VERWVAL,
            SONDERVAL,
            HANDELVAL,
            MATFACTOR,
            ARTCALCMODE,
            INITPRICEMODE,
            RNDPREC,
            MWST,
        }
        #endregion
        //...................................
        #region CONSTRUCTOR
        public KalkulationsprinzipPropertyGridViewModel()
        {
            // _dataList supplies the selectable lists for every combo box built in the fill
            // methods.
            ServiceLocator.TryResolve<IimosDataList>(out this._dataList);
            this.Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
            // If the settings service is not registered or the value is null, the web-service list
            // stays off.
            if (ServiceLocator.TryResolve<imos.MVVMHelper.IApplicationSettings>(out this.settings))
            {
                object objValue = this.settings.GetSetting("ENABLE_PRICE_WEBREQUEST");
                if(objValue != null)
                {
                    string sValue = objValue.ToString();
                    // Only "1" or a case-insensitive "TRUE" counts as enabled. For example, "True"
                    // and "true" turn it on, while "yes" or "0" leave it false.
                    if(sValue == "1" || sValue.ToUpperInvariant() == "TRUE")
                        this.bEnableWebService = true;
                }
            }
        }
    
 

        //...................................
        #endregion
        #region INITIALIZE
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void Deinitialize()
        {
            base.Deinitialize();
        }


        #endregion
        #region CREATE/FILL PROPERTYGRID
        /// <summary>
        /// Inhalt des Views und aktualisieren
        /// </summary>
        /// <param name="name"> ID des ausgewählten Objektes</param>
        public override void FillPropertyGrid(string name)
        {
            // Clears the second image and drops back to normal mode, so each fill starts from the
            // same state whatever the previous record set.
            this.Image2 = null;
            this._externalmode = false;
            // The shown LoadCalcShemeData always returns a new object, so the null check below
            // only matters for an override that can return null.
            _calcsheme = LoadCalcShemeData(name);
            if(_calcsheme != null)
            {
                Name = _calcsheme.Name;
                // Limits the editable name to the database column size of NAME.
                NameMaxLength = _calcsheme.GetFieldInfo("NAME").ColumnSize;
            }
            // Runs even without a record; the groups are then built with their labels but no
            // editors.
            CreateProperies(); 
        }

        public void CreateProperies()
        {
            // Group order is default, overhead, material, catalogue. GetControlSettings and
            // SetControlSettings key expansion state by this position, so reordering changes which
            // group a saved setting applies to.
            ObservableCollection<BasePropertyViewModel> group = new ObservableCollection<BasePropertyViewModel>();
            if(_externalmode == false)
            {
                GroupPropertyViewModel p0 = FillDefaultSettings();
                p0.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSCALCULATIONPRINCIPLE_16);
                group.Add(p0);
            }
            else
            {
                GroupPropertyViewModel p0 = FillDefaultSettingsExternal();
                p0.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSCALCULATIONPRINCIPLE_16);
                group.Add(p0);
            }
            GroupPropertyViewModel p1 = FillGroupProperty_Zuschlag();
            p1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCOVERHEAD_16);
            group.Add(p1);
            GroupPropertyViewModel p2 = FillGroupProperty_MatZuschlag();
            p2.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCMATERIAL_16);
            group.Add(p2);
            GroupPropertyViewModel p3 = FillGroupProperty_KatalogKalkulation();
            p3.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCCATALOG_16);
            group.Add(p3);
            
            // The old property view models are torn down before the new collection replaces them.
            DestroyProperties();
            this.Properties = group;
            // Must run after Properties is assigned, because it walks Properties and enables
            // groups by label.
            DisableCalcProperties();
            // Raised manually because Properties is replaced wholesale, and the view must re-read
            // both the collection and the visibility that depends on it.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel pg_StandardSettings = new GroupPropertyViewModel();
            pg_StandardSettings.Label = Translate(19713, "Grundeinstellungen");
            pg_StandardSettings.IsExpanded = true;
            if(_calcsheme != null)
            {
                // The price-mode list depends on the web-service setting read in the constructor;
                // both lists feed the same INITPRICEMODE combo.
                ObservableCollection<DataListElement> calcModeCbx = null;
                if(this.bEnableWebService)
                    calcModeCbx = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_CALCMODE_WEBSERVICIE);
                else
                    calcModeCbx = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_CALCMODE);
                ObservableCollection<DataListElement> rundungCbx = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_RNDPREC);

                pg_StandardSettings.Properties.Add(CreateCommentTextBox(1225, "Kommentar", FIELD_ID.COMMENT, _calcsheme));
                pg_StandardSettings.Properties.Add(CreateCheckBox(19203, "Als Standard festlegen", FIELD_ID.STANDARD, _calcsheme));
                pg_StandardSettings.Properties.Add(CreateComboBox(19216, "Preisfeld aus", FIELD_ID.INITPRICEMODE, _calcsheme, calcModeCbx));
                // Kept in a field as well as added to the group, so the rounding setter can set
                // IsChanged on it.
                _rundungcombo = CreateComboBox(19215, "Rundung Preisfelder", FIELD_ID.RNDPREC, _calcsheme, rundungCbx);
                pg_StandardSettings.Properties.Add(_rundungcombo);
                pg_StandardSettings.Properties.Add(CreateNumVarTextBox(19041, "MwSt. in % ", FIELD_ID.MWST, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                // Each group built here ends with an EmptyPropertyViewModel after its editors.
                pg_StandardSettings.Properties.Add(new EmptyPropertyViewModel());
            }
            return pg_StandardSettings;
        }

        /// <summary>
        /// Reduced variant for external mode. It has only the price-source and rounding combos: no
        /// comment, standard flag or VAT field, and always the normal price-mode list.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettingsExternal()
        {
            GroupPropertyViewModel pg_StandardSettings = new GroupPropertyViewModel();
            pg_StandardSettings.Label = Translate(19713, "Grundeinstellungen");
            pg_StandardSettings.IsExpanded = true;
            if (_calcsheme != null)
            {
                ObservableCollection<DataListElement> calcModeCbx = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_CALCMODE);
                ObservableCollection<DataListElement> rundungCbx = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_RNDPREC);
                ComboBoxPropertyViewModel comboboxProperty = CreateComboBox(19216, "Preisfeld aus", FIELD_ID.INITPRICEMODE, _calcsheme, calcModeCbx);
                pg_StandardSettings.Properties.Add(comboboxProperty);
                _rundungcombo = CreateComboBox(19215, "Rundung Preisfelder", FIELD_ID.RNDPREC, _calcsheme, rundungCbx);
                pg_StandardSettings.Properties.Add(_rundungcombo);
                pg_StandardSettings.Properties.Add(new EmptyPropertyViewModel());
            }
            return pg_StandardSettings;
        }

        /// <summary>
        /// All eight surcharge values are numeric editors without conversion. SetStringValue parses
        /// each of them as a float.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Zuschlag()
        {
            GroupPropertyViewModel pg_NZKalc = new GroupPropertyViewModel();
            pg_NZKalc.Label = Translate(19061, "Zuschlagskalkulation");
            pg_NZKalc.IsExpanded = true;
            if(_calcsheme != null)
            {
                // The translated label set here is matched by DisableCalcProperties, so its text
                // id and default must stay in step with that method.
                pg_NZKalc.Properties.Add(CreateNumTextBox(19204, "Materialgemeinkosten", FIELD_ID.MGKVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19205, "Fertigungsgemeinkosten", FIELD_ID.FGKVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19206, "Externe Fertigungskosten", FIELD_ID.EXFKVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19207, "Gewinn", FIELD_ID.GEWVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19208, "Provision", FIELD_ID.PROVVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19209, "Verwaltungs- und Vertriebsgemeinkosten", FIELD_ID.VERWVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19210, "Sonderkosten des Vertriebs", FIELD_ID.SONDERVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(CreateNumTextBox(19211, "Händlerrabatt", FIELD_ID.HANDELVAL, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));
                pg_NZKalc.Properties.Add(new EmptyPropertyViewModel());
            }
            return pg_NZKalc;
        }

        public GroupPropertyViewModel FillGroupProperty_MatZuschlag()
        {
            GroupPropertyViewModel pg_MZKalc = new GroupPropertyViewModel();
            pg_MZKalc.Label = Translate(19196, "Materialzuschlagskalkulation");
            pg_MZKalc.IsExpanded = true;
            if(_calcsheme != null)
            {
                // The material factor is the only numeric field that SetStringValue parses as
                // decimal rather than float.
                pg_MZKalc.Properties.Add(CreateNumTextBox(19212, "Materialzuschlagsfaktor", FIELD_ID.MATFACTOR, _calcsheme, NumBasePropertyViewModel.CONV_TYPE.NONE));

                pg_MZKalc.Properties.Add(new EmptyPropertyViewModel());
            }
            return pg_MZKalc;
        }

        public GroupPropertyViewModel FillGroupProperty_KatalogKalkulation()
        {
            GroupPropertyViewModel pg_KatalogKalk = new GroupPropertyViewModel();
            pg_KatalogKalk.Label = Translate(19197, "Katalogpreiskalkulation");
            pg_KatalogKalk.IsExpanded = true;
            if(_calcsheme != null)
            {
                // Choices for which price field the catalogue calculation reads; the selected
                // element's Index is stored in ArtcalcMode.
                ObservableCollection<DataListElement> dataListElement = _dataList.GetList(IMOSDATALIST_TYPE.CALCSHEME_PREISFELD);
                pg_KatalogKalk.Properties.Add(CreateComboBox(19213, "Preis aus Feld", FIELD_ID.ARTCALCMODE, _calcsheme, dataListElement));
                pg_KatalogKalk.Properties.Add(new EmptyPropertyViewModel());
            }
            return pg_KatalogKalk;
        }

        /// <summary>
        /// Groups are found by comparing their label with the same translation call used when they
        /// were built. InitPriceMode 0 enables only the overhead group, 1 only the material group
        /// and 2 only the catalogue group; any other value disables all three. The base-settings
        /// group is never touched. Example: InitPriceMode 1 gives overhead disabled, material
        /// enabled and catalogue disabled.
        /// </summary>
        public virtual void DisableCalcProperties()
        {
            foreach (BasePropertyViewModel p in Properties)
            {
                if (p != null)
                {
                    if (p.Label == this.Translate(19061, "Zuschlagskalkulation"))
                    {
                        // _calcsheme is read here without a null check of its own.
                        switch (_calcsheme.InitPriceMode)
                        {
                            case 0: // Zuschlagskalkulation
                                {
                                    p.Enabled = true;
                                }
                                break;
                            default:
                                {
                                    p.Enabled = false;
                                }
                                break;
                        }
                    }
                    if (p.Label == this.Translate(19196, "Materialzuschlagskalkulation"))
                    {
                        switch (_calcsheme.InitPriceMode)
                        {
                            case 1: // Materialzuschlagskalkulation
                                {
                                    p.Enabled = true;
                                }
                                break;
                            default:
                                {
                                    p.Enabled = false;
                                }
                                break;
                        }
                    }
                    if (p.Label == this.Translate(19197, "Katalogpreiskalkulation"))
                    {
                        switch (_calcsheme.InitPriceMode)
                        {
                            case 2: // Katalogpreiskalkulation
                                {
                                    p.Enabled = true;
                                }
                                break;
                            default:
                                {
                                    p.Enabled = false;
                                }
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region METHODS

        //Control Settings merken
        public Dictionary<string, bool> GetControlSettings()
        {
            // Keys are the group positions as strings, counting only GroupPropertyViewModel
            // entries. With the four groups built by CreateProperies, the result is "0" to "3",
            // each mapped to that group's IsExpanded.
            Dictionary<string, bool> settingsList = new Dictionary<string, bool>();
            int counter = 0;
            foreach (BasePropertyViewModel BasePropertyModel in Properties)
            {
                if (BasePropertyModel != null && BasePropertyModel is GroupPropertyViewModel)
                {
                    GroupPropertyViewModel group_PropertyModel =            (GroupPropertyViewModel)BasePropertyModel;
                    settingsList.Add(counter.ToString(), group_PropertyModel.IsExpanded);
                    counter++;
                }
            }
            return settingsList;
        }

        //Control Settings setzen
        public void SetControlSettings(Dictionary<string, bool> _settings)
        {
            int counter = 0;
            foreach (BasePropertyViewModel BasePropertyModel in Properties)
            {
                if (BasePropertyModel != null && BasePropertyModel is GroupPropertyViewModel)
                {
                    GroupPropertyViewModel group_PropertyModel =            (GroupPropertyViewModel)BasePropertyModel;
                    // A missing key leaves that group's expansion unchanged, and keys beyond the
                    // current group count are ignored. Because matching is by position, settings
                    // only line up with the same group order they were saved from.
                    if (_settings.ContainsKey(counter.ToString()))
                    {
                        group_PropertyModel.IsExpanded = _settings[counter.ToString()];
                    }
                    counter++;
                }
            }
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // System records are reported as write-protected; with no record loaded the result is
            // NONE.
            ContentBaseItemViewModel.StatusFlags tmp = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._calcsheme != null)
            {
                if (this._calcsheme.Sys)
                {
                    tmp |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return tmp;
        }

        public void SaveData()
        {
            if(_calcsheme != null)
            {
                // Every row's standard flag is cleared first, then Update writes this record with
                // 1, so at most one scheme stays standard. Reversing the order would clear this
                // record's flag as well. ResetStandardFlag logs its errors instead of throwing, so
                // Update still runs if the reset failed.
                if (_calcsheme.Standard == 1)
                {
                    ResetStandardFlag();
                }
                _calcsheme.Update();
            }
        }
        public void SaveAs(string newname)
        {
            if (_calcsheme != null)
            {
                // A fresh Id and the new name turn the loaded object into a new row for Insert.
                // The record previously loaded stays in the database, and this view model now
                // refers to the copy.
                _calcsheme.Id = Guid.NewGuid();
                _calcsheme.Name = newname;
                if (_calcsheme.Standard == 1)
                {
                    ResetStandardFlag();
                }
                _calcsheme.Insert();
            }
        }
        //Kalkulationsprinzip löschen (alle Felder)
        public void DeleteData()
        {
            if (_calcsheme != null)
            {
                // Deletion is by NAME, so every row carrying this name is removed, not just the
                // one with this Id.
                WhereTemplate where = new WhereTemplate();
                where.ID = "NAME";
                where.Value = _calcsheme.Name;
                _calcsheme.Delete(new WhereTemplate[] { where });

                //remove favorites
                IimosFavoriteList _fav;
                // The favourite entry is removed by name as well; if no favourite service is
                // registered, this step is skipped.
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out _fav))
                {
                    _fav.RemoveFavourite(EnumShare.FavoriteListType.KALKULATIONSPRINZIP, _calcsheme.Name);
                }
            }
        }
        #endregion
        #region FUNCTIONS
        

   
    
        /// <summary>
        /// With nothing loaded, it creates a record with empty fields, so the caller always gets an
        /// object.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_calcsheme == null)
            {
                _calcsheme = new CalcSheme(_sqlConnect);
                _calcsheme.ReadEmptyFields();
            }
            return _calcsheme;
        }
        public virtual CalcSheme LoadCalcShemeData(string ElementID)
        {
            // Builds a query for NAME equal to the given id and returns the new object whatever
            // Read finds.
            CalcSheme calcsheme = new CalcSheme(_sqlConnect);
            WhereTemplate where = new WhereTemplate();
            where.ID = "NAME";
            where.Value = ElementID;
            calcsheme.Read(new WhereTemplate[] { where });
            return calcsheme;
        }
        #endregion
        #region SQL
        /// <summary>
        /// RESET StandardFlag in Database CMSCALCDEF
        /// </summary>
        private void ResetStandardFlag()
        {
            try
            {
                // Plain text SQL on the shared connection. The finally block closes the connection
                // whether or not the update succeeds.
                System.Data.SqlClient.SqlCommand db_Command = new System.Data.SqlClient.SqlCommand();
                db_Command.Connection = _sqlConnect.GetConnection() as System.Data.SqlClient.SqlConnection;
                _sqlConnect.OpenConnection();
                db_Command.CommandType = System.Data.CommandType.Text;
                // Clears the flag on all rows at once; there is no filter by Id.
                db_Command.CommandText = "UPDATE CMSCALCDEF SET STANDARD=0 WHERE (STANDARD=1)"; // -> COUNT = 1 (nur ein Standard Calculationsschema vorhanden)
                db_Command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so callers cannot tell whether the reset
                // happened.
                imosLogging.Log((CoderE)3, SeverityE.Error, "ResetStandardFlag Error:" + e.ToString());
            }
            finally
            {
                _sqlConnect.CloseConnection();
            }
        }
        #endregion
        
        #region template methods
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The generic argument must be a FIELD_ID and the record an ICalcSheme; otherwise
            // NotSupportedException is thrown. The other template overrides below use the same
            // guard, except SetComboBoxValue.
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();

            return GetStringValue(fields as ICalcSheme, enType.Value);
        }

        private string GetStringValue(ICalcSheme sheme, FIELD_ID type)
        {
            // Fields without a case (STANDARD, ARTCALCMODE, INITPRICEMODE, RNDPREC) return an
            // empty string. Numeric values are formatted through DataFieldConverter.
            string value = string.Empty;
            switch (type)
            {
                case FIELD_ID.NAME:
                    value = sheme.Name;
                    break;
                case FIELD_ID.COMMENT:
                    value = sheme.Comment;
                    break;
                case FIELD_ID.MGKVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Mgkval);
                    break;
                case FIELD_ID.FGKVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Fgkval);
                    break;
                case FIELD_ID.EXFKVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Exfkval);
                    break;
                case FIELD_ID.GEWVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Gewval);
                    break;
                case FIELD_ID.PROVVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Proval);
                    break;
                case FIELD_ID.VERWVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Verwval);
                    break;
                case FIELD_ID.SONDERVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Sonderval);
                    break;
                case FIELD_ID.HANDELVAL:
                    value = DataFieldConverter.ConvertToString(sheme.Handelval);
                    break;
                case FIELD_ID.MATFACTOR:
                    value = DataFieldConverter.ConvertToString(sheme.Matfactor);
                    break;
                case FIELD_ID.MWST:
                    value = DataFieldConverter.ConvertToString(sheme.MwSt);
                    break;
            }
            return value;
        }

        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();

            return GetCheckBoxValue(fields as ICalcSheme, enType.Value);
        }

        private bool GetCheckBoxValue(ICalcSheme sheme, FIELD_ID type)
        {
            bool value = false;
            switch (type)
            {
                case FIELD_ID.STANDARD:
                    // Any non-zero stored value shows as checked, not just 1.
                    value = sheme.Standard != 0;
                    break;
            }
            return value;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();

            return GetStringLength(fields as ICalcSheme, enType.Value);
        }

        private int GetStringLength(ICalcSheme order, FIELD_ID type)
        {
            // Only NAME and COMMENT have a length, taken from their database column sizes. Any
            // other field logs a warning and returns 0.
            int length = 0;
            switch (type)
            {
                case FIELD_ID.NAME:
                    length = order.GetFieldInfo("NAME").ColumnSize;
                    break;
                case FIELD_ID.COMMENT:
                    length = order.GetFieldInfo("COMMENT").ColumnSize;
                    break;
                default:
                    imosLogging.Log((CoderE)6, SeverityE.Warning, string.Format("KalkulationsprinzipPropertyGridViewModel.GetStringLength(ICalcSheme, FIELD_ID): type {0} not implemented, res == 0", type));
                    length = 0;
                    break;
            }
            return length;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();

            return GetImage(fields as ICalcSheme, enType.Value);
        }

        private ImageSource GetImage(ICalcSheme sheme, FIELD_ID type)
        {
            // Every listed field gets the NO_IMAGE resource; a value outside the enum returns
            // null.
            ImageSource image = null;
            switch (type)
            {
                case FIELD_ID.NAME:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.STANDARD:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COMMENT:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.MGKVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.FGKVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.EXFKVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.GEWVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.PROVVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.VERWVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SONDERVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.HANDELVAL:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.MATFACTOR:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ARTCALCMODE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.INITPRICEMODE:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RNDPREC:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.MWST:
                    image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return image;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();
            ICalcSheme calcSheme = fields as ICalcSheme;
            // Returns the stored index, boxed, for the three combo fields; any other field gives
            // null.
            object obj = null;
            switch (enType.Value)
            {
                case FIELD_ID.ARTCALCMODE:
                    obj = calcSheme.ArtcalcMode;
                    break;
                case FIELD_ID.RNDPREC:
                    obj = calcSheme.Rndprec;
                    break;
                case FIELD_ID.INITPRICEMODE:
                    obj = calcSheme.InitPriceMode;
                    break;
            }
            return obj;
        }
        /// <summary>
        /// Same field-to-property mapping as the override above, taking an already cast record.
        /// </summary>
        private object GetComboBoxValue(ICalcSheme sheme, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.ARTCALCMODE:
                    value = sheme.ArtcalcMode;
                    break;
                case FIELD_ID.RNDPREC:
                    value = sheme.Rndprec;
                    break;
                case FIELD_ID.INITPRICEMODE:
                    value = sheme.InitPriceMode;
                    break;
            }
            return value;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();

            SetStringValue(fields as ICalcSheme, enType.Value, newValue);
        }

        private void SetStringValue(ICalcSheme sheme, FIELD_ID type, string newValue)
        {
            // Unhandled fields such as STANDARD or the combo fields are ignored. Each numeric
            // value is handed to DataFieldConverter together with a setter callback rather than
            // being assigned directly.
            switch (type)
            {
                case FIELD_ID.NAME:
                    sheme.Name = newValue;
                    break;
                case FIELD_ID.COMMENT:
                    sheme.Comment = newValue;
                    break;
                case FIELD_ID.MGKVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Mgkval = f);
                    break;
                case FIELD_ID.FGKVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Fgkval = f);
                    break;
                case FIELD_ID.EXFKVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Exfkval = f);
                    break;
                case FIELD_ID.GEWVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Gewval = f);
                    break;
                case FIELD_ID.PROVVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Proval = f);
                    break;
                case FIELD_ID.VERWVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Verwval = f);
                    break;
                case FIELD_ID.SONDERVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Sonderval = f);
                    break;
                case FIELD_ID.HANDELVAL:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.Handelval = f);
                    break;
                case FIELD_ID.MATFACTOR:
                    // Matfactor goes through the decimal converter, while every other numeric
                    // field uses the float converter.
                    DataFieldConverter.ConvertDecimalFromString(newValue, (f) => sheme.Matfactor = f);
                    break;
                case FIELD_ID.MWST:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => sheme.MwSt = f);
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            if (!enType.HasValue || !(fields is ICalcSheme)) throw new NotSupportedException();

            SetCheckBoxValue(fields as ICalcSheme, enType.Value, newValue);
        }

        private void SetCheckBoxValue(ICalcSheme sheme, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.STANDARD:
                    // Stored as 1 or 0, which ResetStandardFlag and the save methods compare
                    // against.
                    sheme.Standard = newValue ? 1 : 0;
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? enType = type as FIELD_ID?;
            // Unlike the other overrides, a record that is not an ICalcSheme is ignored here
            // instead of throwing. enType.Value throws InvalidOperationException if the key is not
            // a FIELD_ID.
            if (fields is ICalcSheme) SetComboBoxValue(fields as ICalcSheme, enType.Value, newValue);
        }

        private void SetComboBoxValue(ICalcSheme sheme, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.ARTCALCMODE:
                    // Stores the list element's Index, so the stored code depends on the Index
                    // values of the data list, not on where the entry sits in the combo.
                    sheme.ArtcalcMode = newValue.Index;
                    break;
                case FIELD_ID.RNDPREC:
                    // This relies on _rundungcombo having been set by a prior grid build.
                    sheme.Rndprec = newValue.Index;
                    // save button enablling doesn't work here
                    // so fire the property changed event manually
                    _rundungcombo.IsChanged = true;
                    break;
                case FIELD_ID.INITPRICEMODE:
                    // Re-running the enable check right after storing the mode makes the matching
                    // group active at once. For example, choosing an element with Index 2 enables
                    // the catalogue group and disables the other two.
                    sheme.InitPriceMode = newValue.Index;
                    DisableCalcProperties();
                    break;
            }
        }
        #endregion template methods
    }
}

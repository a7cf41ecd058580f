/*
 * Shows one work step as a property grid: it loads the record by name, builds two top-level
 * groups, and carries edits back into the same record object. FillPropertyGrid loads the record
 * into _workstep and then calls CreateProperies, which calls the FillGroupProperty methods. Those
 * methods read _workstep and the lists from _dataList. Every editor carries a FIELD_ID key, and
 * the base class hands that key back to the Get/Set overrides at the end of the class, which route
 * it to the matching IWorkstep member. SaveData, SaveAs and DeleteData then persist or remove that
 * same _workstep instance, so a record must be loaded before they do anything.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;


using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows;

using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

using static ElementManagerControl.Resources.LanguageKeys.ArbeitsschrittePropertyGridViewModelKeys;

using Workstep = imos.Data.Model.Organizer.Workstep;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Klasse für die Datenanzeige in den PropertyGrid
    /// </summary>
    public class ArbeitsschrittePropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Datenliste
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// ArbeitsschrittePropertyGridViewModel Konstruktor
        /// </summary>
        public ArbeitsschrittePropertyGridViewModel()
        {
            // Takes the shared data-list service from the service locator. Every combo list in the
            // Grundeinstellungen and Bearbeitung groups and the formula list in the Zeiten group
            // is fetched through _dataList.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }

        /// <summary>
        /// Arbeitsschrittdaten für die Ansicht im Control
        /// </summary>
        public imos.Data.Model.Organizer.Workstep Workstep
        {
            // Returns the same instance the grid edits. Reading it after edits gives the unsaved,
            // modified record.
            get { return _workstep; }
            // Replacing the record here does not rebuild the grid. The editors keep pointing at
            // whatever object they were created with until CreateProperies runs again.
            set { _workstep = value; }
        }
        /// <summary>
        /// Arbeitsschrittdaten
        /// </summary>
        protected imos.Data.Model.Organizer.Workstep _workstep;

        /// <summary>
        /// Referenz auf die Gruppe Bearbeitung und Parameter
        /// </summary>
        private GroupPropertyViewModel _bearbeitungParam;

        #region Basisklasse kontaktieren

        /// <summary>
        /// Beim Initialisieren des ViewModels
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Beim Deinitialisieren des ViewModels
        /// </summary>
        protected override void Deinitialize()
        {
            
            base.Deinitialize();
        }

        /// <summary>
        /// Die Eigenschaften werden in das Grid eingetragen
        /// </summary>
        /// <param name="name"></param>
        public override void FillPropertyGrid(string name)
        {
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_WORKSTEPS);
            Image2 = null;

            // The record must be loaded before CreateProperies runs, because every group builder
            // reads _workstep. LoadWorkstepData as shown always returns a new object, and the null
            // check only matters for an override that returns null.
            _workstep = LoadWorkstepData(name);

            if (_workstep != null)
            {
                Name = _workstep.Name;
                // The name editor's length limit comes from the database column size of the name
                // field.
                NameMaxLength = _workstep.GetFieldInfo(_workstep.FI_NAME).ColumnSize;
            }

            CreateProperies();

        }

        /// <summary>
        /// Erzeugen der Gruppen und der Properies
        /// </summary>
        public void CreateProperies()
        {
            // A fresh collection is built on each call instead of changing the current one. The
            // view only sees the new groups through the change notifications raised below.
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel groupWorkstep = FillGroupProperty_Workstep();
            groupWorkstep.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSWORKSTEP_16);
            properties.Add(groupWorkstep);

            GroupPropertyViewModel groupZeiten = FillGroupProperty_Zeiten();
            groupZeiten.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCTIME_16);
            properties.Add(groupZeiten);

            // delete old functionality
            DestroyProperties();
            // DestroyProperties runs before the new collection is assigned, so the old editors are
            // torn down while Properties still refers to them.
            Properties = properties;

            // Both notifications are needed. Properties rebinds the grid, and PropertyGridVisible
            // lets the view re-check whether the grid should show at all.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);

        }

        /// <summary>
        /// Gruppe Grundeinstellungen
        /// </summary>
        /// <returns></returns>
        public GroupPropertyViewModel FillGroupProperty_Workstep()
        {

            // Builds the basic-settings group. With no record loaded, it returns an expanded but
            // empty group.
            GroupPropertyViewModel _group = new GroupPropertyViewModel();

            _group.Label = Translate(MAIN_GROUP_BASICSETTINGS, "Grundeinstellungen");
            _group.IsExpanded = true;

            if (_workstep != null)
            {
                _group.Properties.Add(CreateComboBox(TYPE,                          "Typ"                               , FIELD_ID.TYPE,            _workstep, _dataList.GetList(IMOSDATALIST_TYPE.CALCULATION_STEPTYPE)));
                _group.Properties.Add(CreateCommentTextBox(COMMENT,                 "Kommentar"                         , FIELD_ID.COMMENT,         _workstep));
                _group.Properties.Add(CreateNumTextBox(SEQUENCE,                    "Reihenfolge"                       , FIELD_ID.SEQUENCE,        _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));
                // The cost-center list is read from the database again every time this group is
                // built. If GetCostcenterNameList does not return an
                // ObservableCollection<DataListElement>, the as-cast hands null to the combo box.
                var costCenterCollection = new CostcenterCollection(_sqlConnect);
                costCenterCollection.FillimosDataCollection();
                var costCenterList = costCenterCollection.GetCostcenterNameList() as ObservableCollection<DataListElement>;
                _group.Properties.Add(CreateComboBox(COST_CENTER,                   "Kostenstelle"                      , FIELD_ID.COSTENTER_ID,    _workstep, costCenterList));
                _group.Properties.Add(CreateNumTextBox(CALC_FACTOR,                 "Kalkulationsfaktor"                , FIELD_ID.CFACTOR,         _workstep, NumBasePropertyViewModel.CONV_TYPE.FLOAT));
                // An EmptyPropertyViewModel is inserted as a spacer row between the
                // cost-center/factor rows and the nested Bearbeitung group.
                _group.Properties.Add(new EmptyPropertyViewModel());

                // Keeps a reference to the nested group in _bearbeitungParam. SetComboBoxValue
                // later uses it to toggle visibility when the type changes, so this method must
                // have run before a type edit arrives.
                _bearbeitungParam = FillGroupPropertyBearbeitungParameters();
                _group.Properties.Add(_bearbeitungParam);

                // The nested group is visible only while Type equals 198. SetComboBoxValue applies
                // the same rule after a type change, so the two places must stay in step.
                if (_workstep.Type == 198)
                {
                    _bearbeitungParam.IsVisible = true;
                } else
                {
                    _bearbeitungParam.IsVisible = false;
                }
            }

            return _group;
        }

        /// <summary>
        /// Gruppe Bearbeitung und Parameter
        /// </summary>
        /// <returns></returns>
        public GroupPropertyViewModel FillGroupPropertyBearbeitungParameters()
        {

            // Builds the nested Bearbeitung group. The order of rows is fixed: 0 processing combo,
            // 1 depth min, 2 depth max, 3 diameter/area min, 4 diameter/area max, 5 orientation, 6
            // spacer. SetComboBoxValue relabels rows 3 and 4 by index, so inserting a row before
            // them breaks that relabeling.
            GroupPropertyViewModel _group = new GroupPropertyViewModel();

            _group.Label = Translate(CN_WORKING,  "Bearbeitung");
            _group.IsExpanded = true;

            if (_workstep != null)
            {
                _group.Properties.Add(CreateComboBox(CN_WORKING,                    "Bearbeitung"                       , FIELD_ID.BEARBEITUNG      , _workstep, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG)));
                _group.Properties.Add(CreateNumTextBox(DE_MIN,                      "Tiefe Min."                        , FIELD_ID.DE_Min           , _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));
                _group.Properties.Add(CreateNumTextBox(DE_MAX,                      "Tiefe Max."                        , FIELD_ID.DE_Max           , _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));

                // The WGType value at build time only picks the labels. Both branches bind to the
                // same DIA_min and DIA_max fields. For example, WGType 3 shows "Fläche Min." and
                // any other value shows "Durchmesser Min.", both editing Dia_Min.
                if (_workstep.WGType == 3)
                {
                    _group.Properties.Add(CreateNumTextBox(AREA_MIN,                "Fläche Min."                       , FIELD_ID.DIA_min          , _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));
                    _group.Properties.Add(CreateNumTextBox(AREA_MAX,                "Fläche Max."                       , FIELD_ID.DIA_max          , _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));
                }
                else
                {
                    _group.Properties.Add(CreateNumTextBox(DIAMETER_MIN,            "Durchmesser Min."                  , FIELD_ID.DIA_min          , _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));
                    _group.Properties.Add(CreateNumTextBox(DIAMETER_MAX,            "Durchmesser Max."                  , FIELD_ID.DIA_max          , _workstep, NumBasePropertyViewModel.CONV_TYPE.Int));
                }
                _group.Properties.Add(CreateComboBox(CN_ORIENTIERUNG,               "Orientierung"                      , FIELD_ID.ORIENTIERUNG     , _workstep, _dataList.GetList(IMOSDATALIST_TYPE.ORIENTIERUNG)));
                _group.Properties.Add(new EmptyPropertyViewModel());
            }
            return _group;
        }

        /// <summary>
        /// Gruppe Zeiten
        /// </summary>
        /// <returns></returns>
        public GroupPropertyViewModel FillGroupProperty_Zeiten()
        {

            // Builds the Zeiten group with six formula editors. With no record loaded, it returns
            // the group empty.
            GroupPropertyViewModel _group = new GroupPropertyViewModel();

            _group.Label = Translate(TIMES, "Zeiten");
            _group.IsExpanded = true;

            if (_workstep != null)
            {
                // One formula-item list is fetched once and shared by all six editors, so they all
                // offer the same choices.
                ObservableCollection<DataListElement> sytemCost = _dataList.GetList(IMOSDATALIST_TYPE.FORMULA_ITEMS_LIST);
                _group.Properties.Add(CreateFormulaTextBox(TIME_1,              "Zeit 1"                            , FIELD_ID.TIME_SETUP               , _workstep, sytemCost));
                _group.Properties.Add(CreateFormulaTextBox(TIME_2,              "Zeit 2"                            , FIELD_ID.TIME_PROCESS             , _workstep, sytemCost));
                _group.Properties.Add(CreateFormulaTextBox(TIME_3,              "Zeit 3"                            , FIELD_ID.TIME_SHARE               , _workstep, sytemCost));
                _group.Properties.Add(CreateFormulaTextBox(TIME_4,              "Zeit 4"                            , FIELD_ID.TIME_SETUP_FORMULA       , _workstep, sytemCost));
                _group.Properties.Add(CreateFormulaTextBox(TIME_5,              "Zeit 5"                            , FIELD_ID.TIME_PROCESS_FORMULA     , _workstep, sytemCost));
                _group.Properties.Add(CreateFormulaTextBox(TIME_6,              "Zeit 6"                            , FIELD_ID.TIME_SHARE_FORMULA       , _workstep, sytemCost));
            }
            return _group;
        }



        /// <summary>
        /// Holt den aktellen Status für Speichern, Umbenennen und Löschen
        /// </summary>
        /// <returns></returns>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Starts from NONE, so with no record loaded no restriction flag is set.
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_workstep != null)
            {
                // A record marked Sys is reported as write-protected. This is the only flag this
                // method can add.
                if (_workstep.Sys)
                    status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return status;
        }

        /// <summary>
        /// Save Data in Workstep
        /// </summary>
        public void SaveData()
        {
            if (_workstep != null)
            {
                // Writes the in-memory, edited state of the loaded record back through Update.
                // Nothing happens when no record is loaded.
                _workstep.Update();
            }

        }

        /// <summary>
        /// Save Data in Workstep as
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_workstep != null)
            {
                // The rename is made on the loaded object itself before Insert. After SaveAs, this
                // view model holds the copy under the new name, and later SaveData or DeleteData
                // act on that name.
                _workstep.Name = newName;
                _workstep.Insert();
            }

        }

        /// <summary>
        /// delete data in database
        /// </summary>
        public void DeleteData()
        {
            if (_workstep != null)
            {
                // Deletion selects rows by name, not by ID. Every row whose name matches the
                // loaded record's name is targeted.
                WhereTemplate itemToWhere = new WhereTemplate();
                itemToWhere.ID = _workstep.FI_NAME;
                itemToWhere.Value = _workstep.Name;

                _workstep.Delete(itemToWhere);
                // Dependent work-plan entries are removed by the record's ID after the row delete.
                // This only works because _workstep still holds the ID and name in memory after
                // Delete.
                WorkplanCollection.DeleteFromWorkStep(_sqlConnect, _workstep.ID);

                // The favorite entry is removed by name only when a favorite-list service
                // resolves. Without one, the database deletes still take effect.
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out IimosFavoriteList fal))
                    fal.RemoveFavourite(EnumShare.FavoriteListType.WORKSTEP, _workstep.Name);

            }
        }

        /// <summary>
        /// Ausschließlich zum Erzeugen einer leeren Datenbankinstanz.
        /// </summary>
        /// <returns></returns>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // Creates an empty record only when nothing is loaded. Otherwise it returns the loaded
            // record as it is, including any unsaved edits.
            if (_workstep == null)
            {
                _workstep = new Workstep(_sqlConnect);
                // ReadEmptyFields fills the new instance with empty field values instead of
                // reading a row.
                _workstep.ReadEmptyFields();
            }
            return _workstep;
        }

        /// <summary>
        /// Liest die Stammdaten des Arbeitsschrittes aus der Datenbank, um sie im PropertyGrid anzuziegen.
        /// </summary>
        /// <param name="ElementID"></param>
        /// <returns></returns>
        public virtual Workstep LoadWorkstepData(string ElementID)
        {
            // The parameter is matched against the name column (FI_NAME), so ElementID must be the
            // work step's name. A new Workstep is created on every call, so edits on the previous
            // instance are dropped from this view model once FillPropertyGrid assigns the result.
            Workstep workstep = new Workstep(_sqlConnect);
            
            WhereTemplate template1 = new WhereTemplate();
            template1.ID = workstep.FI_NAME;
            template1.Value = ElementID;

            workstep.Read(template1);

            return workstep;
        }

        #endregion

        #region IMOS Data<->Daten

        /// <summary>
        /// Keys that the Create* helpers store with each editor and that the base class passes back
        /// to the Get/Set overrides below. Each key is handled only in the overrides whose switch
        /// lists it.
        /// </summary>
        private enum FIELD_ID
        {
            NAME,
            COMMENT,
            SEQUENCE,
            COSTENTER_ID,
            TYPE,
            CFACTOR,
            TIME_SETUP,
            TIME_PROCESS,
            TIME_SHARE,
            TIME_SETUP_FORMULA,
            TIME_PROCESS_FORMULA,
            TIME_SHARE_FORMULA,
            BEARBEITUNG,
            DE_Min, 
            DE_Max,
            DIA_min,
            DIA_max,
            ORIENTIERUNG,
        }

        /// <summary>
        /// Holt das Daten-Text-Objekt
        /// </summary>
        /// <typeparam name="T">Enumerationstyp</typeparam>
        /// <param name="fields">Quelle mit den Daten</param>
        /// <param name="type">ID entsprechend des Enum</param>
        /// <returns></returns>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string res = string.Empty;

            // Accepts only this class's FIELD_ID keys and IWorkstep data. Any other key type or
            // data source throws NotSupportedException, which catches editors wired with the wrong
            // enum.
            var typeVal = type as FIELD_ID?;
            if (!typeVal.HasValue || !(fields is IWorkstep))
                throw new NotSupportedException();

            var workstep = (IWorkstep)fields;

            switch (typeVal)
            {
                case FIELD_ID.NAME:
                    res = workstep.Name;
                    break;
                case FIELD_ID.COMMENT:
                    res = workstep.Comment;
                    break;
                case FIELD_ID.SEQUENCE:
                    res = workstep.Sequence.ToString();
                    break;
                case FIELD_ID.CFACTOR:
                    // The calculation factor is shown with two decimals in invariant culture. For
                    // example, 1.5 becomes "1.50" whatever the user's locale is. SetStringValue
                    // parses it back with the invariant culture too.
                    res = workstep.CFactor.ToString("F2", CultureInfo.InvariantCulture);
                    break;
                case FIELD_ID.TIME_SETUP:
                    res = workstep.Time_Setup;
                    break;
                case FIELD_ID.TIME_PROCESS:
                    res = workstep.Time_Process;
                    break;
                case FIELD_ID.TIME_SHARE:
                    res = workstep.Time_Share;
                    break;
                case FIELD_ID.TIME_SETUP_FORMULA:
                    res = workstep.Time_Setup_Formula;
                    break;
                case FIELD_ID.TIME_PROCESS_FORMULA:
                    res = workstep.Time_Process_Formula;
                    break;
                case FIELD_ID.TIME_SHARE_FORMULA:
                    res = workstep.Time_Share_Formula;
                    break;
                // The diameter and depth values are turned into text by DataFieldConverter instead
                // of ToString, so their display format is set there.
                case FIELD_ID.DIA_min:
                    res = DataFieldConverter.ConvertToString(workstep.Dia_Min);
                    break;
                case FIELD_ID.DIA_max:
                    res = DataFieldConverter.ConvertToString(workstep.Dia_Max);
                    break;
                case FIELD_ID.DE_Min:
                    res = DataFieldConverter.ConvertToString(workstep.DE_Min);
                    break;
                case FIELD_ID.DE_Max:
                    res = DataFieldConverter.ConvertToString(workstep.DE_Max);
                    break;
            }

            // Keys that are not in the switch, such as the combo-box fields TYPE, COSTENTER_ID,
            // BEARBEITUNG and ORIENTIERUNG, return an empty string. Those fields get their values
            // from GetComboBoxValue instead.
            return res;
        }

        /// <summary>
        /// Holt die Stringlänge des Datentextes
        /// </summary>
        /// <typeparam name="T">Enumerationstyp</typeparam>
        /// <param name="fields">Quelle mit den Daten</param>
        /// <param name="type">ID entsprechend des Enum</param>
        /// <returns></returns>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            var typeVal = type as FIELD_ID?;
            if (!typeVal.HasValue || !(fields is IWorkstep))
                throw new NotSupportedException();

            // Checks the key and data type the same way as GetStringValue, then passes on to the
            // typed overload so the switch works on a real FIELD_ID.
            return GetStringLength((IWorkstep)fields, typeVal.Value);
        }

        /// <summary>
        /// Returns the database column size for the name, comment and six time/formula text fields.
        /// Any other key falls to the default branch.
        /// </summary>
        private int GetStringLength(IWorkstep center, FIELD_ID type)
        {
            int res;

            switch (type)
            {
                case FIELD_ID.NAME:
                    res = center.GetFieldInfo(center.FI_NAME).ColumnSize;
                    break;
                case FIELD_ID.COMMENT:
                    res = center.GetFieldInfo(center.FI_COMMENT).ColumnSize;
                    break;
                case FIELD_ID.TIME_SETUP:
                    res = center.GetFieldInfo(center.FI_TIME_SETUP).ColumnSize;
                    break;
                case FIELD_ID.TIME_PROCESS:
                    res = center.GetFieldInfo(center.FI_TIME_PROCESS).ColumnSize;
                    break;
                case FIELD_ID.TIME_SHARE:
                    res = center.GetFieldInfo(center.FI_TIME_SHARE).ColumnSize;
                    break;
                case FIELD_ID.TIME_SETUP_FORMULA:
                    res = center.GetFieldInfo(center.FI_TIME_SETUP_FORMULA).ColumnSize;
                    break;
                case FIELD_ID.TIME_PROCESS_FORMULA:
                    res = center.GetFieldInfo(center.FI_TIME_PROCESS_FORMULA).ColumnSize;
                    break;
                case FIELD_ID.TIME_SHARE_FORMULA:
                    res = center.GetFieldInfo(center.FI_TIME_SHARE_FORMULA).ColumnSize;
                    break;
                // Keys without a column lookup are logged and give 0. The caller gets a length of
                // 0 instead of an exception for them.
                default:
                    imosLogging.Log(CoderE.ELEMENT_MANAGER_CONTROL, SeverityE.CERIOUS, $"{nameof(ArbeitsschrittePropertyGridViewModel)}.{nameof(GetStringLength)}({nameof(IWorkstep)}, {nameof(FIELD_ID)}): type {type} not implemented, res == 0");
                    res = 0;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Liest den aktuellen Wert für eine ComboBox
        /// </summary>
        /// <typeparam name="T">Typ des Feldes</typeparam>
        /// <param name="fields">Daten</param>
        /// <param name="type">Feldindex</param>
        /// <returns>Wert des Feldes</returns>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Uses the same key and data check as the other overrides. A key that is not a combo
            // field gets null back.
            var typeVal = type as FIELD_ID?;
            if (!typeVal.HasValue || !(fields is IWorkstep))
                throw new NotSupportedException();

            var workstep = (IWorkstep)fields;

            object res = null;

            switch (typeVal)
            {
                case FIELD_ID.COSTENTER_ID:
                    res = workstep.Cost_Center_ID;
                    break;
                case FIELD_ID.TYPE:
                    res = workstep.Type;
                    break;
                case FIELD_ID.BEARBEITUNG:
                    res = workstep.WGType;
                    break;
                // Orientation returns OrType because SetComboBoxValue stores the chosen element's
                // Key there. The other combo fields store and return an Index.
                case FIELD_ID.ORIENTIERUNG:
                    res = workstep.OrType;
                    break;

            }

            return res;

        }

        /// <summary>
        /// Überträgt den neuen Wert einer ComboBox ins Datenziel
        /// </summary>
        /// <typeparam name="T">Typ des Feldes</typeparam>
        /// <param name="fields">Quelldaten</param>
        /// <param name="type">Feldindex</param>
        /// <param name="newValue">Neuer Wert für das Feld</param>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {

            // The type check comes first, so newValue is only used for a recognized FIELD_ID on an
            // IWorkstep.
            var typeVal = type as FIELD_ID?;
            if (!typeVal.HasValue || !(fields is IWorkstep))
                throw new NotSupportedException();

            var workstep = (IWorkstep)fields;

            switch (typeVal)
            {
                case FIELD_ID.COSTENTER_ID:
                    workstep.Cost_Center_ID = newValue.Index;
                    break;
                case FIELD_ID.TYPE:
                    // After a type change, the Bearbeitung group's visibility is worked out again
                    // with the same Type == 198 rule used when the group was built.
                    // _bearbeitungParam must therefore have been created by
                    // FillGroupProperty_Workstep.
                    workstep.Type = newValue.Index;
                    if (_workstep.Type == 198)
                    {
                        _bearbeitungParam.IsVisible = true;
                    }
                    else
                    {
                        _bearbeitungParam.IsVisible = false;
                    }
                    break;
                case FIELD_ID.BEARBEITUNG:
                    workstep.WGType = newValue.Index;
                    break;
                case FIELD_ID.ORIENTIERUNG:
                    // Orientation is written from the element's Key, while cost center, type and
                    // processing are written from its Index.
                    workstep.OrType = newValue.Key;
                    break;
            }

            // After a change of the processing type, the labels of the min/max rows are updated in
            // place without rebuilding the grid. The bound fields stay DIA_min and DIA_max; only
            // the shown text changes.
            if (typeVal == FIELD_ID.BEARBEITUNG)
            {
                // change groupheader on changing workinggroup
                foreach (BasePropertyViewModel itemH in Properties)
                {
                    if (itemH != null && itemH is GroupPropertyViewModel)
                    {
                        GroupPropertyViewModel giH = itemH as GroupPropertyViewModel;
                        if (giH != null)
                        {
                            // Looks one level down inside each top-level group for nested groups.
                            // In the layout built by FillGroupProperty_Workstep, the only nested
                            // group is the Bearbeitung group.
                            foreach (BasePropertyViewModel item in giH.Properties)
                            {
                                if (item != null && item is GroupPropertyViewModel)
                                {
                                    GroupPropertyViewModel gi = item as GroupPropertyViewModel;
                                    if (gi != null)
                                    {
                                        // Rows 3 and 4 are the diameter/area min and max editors
                                        // because of the fixed row order in
                                        // FillGroupPropertyBearbeitungParameters. Any nested group
                                        // with fewer than five rows would make these index reads
                                        // throw.
                                        var itemDia_min = gi.Properties[3];
                                        var item_Dia_Max = gi.Properties[4];
                                        // The new labels follow the same WGType == 3 test used
                                        // when the group was built. For example, switching WGType
                                        // to 3 changes "Durchmesser Min." to "Fläche Min.".
                                        if (workstep.WGType == 3)
                                        {
                                            itemDia_min.Label = Translate(AREA_MIN, "Fläche Min.");
                                            item_Dia_Max.Label = Translate(AREA_MAX, "Fläche Max.");
                                        }
                                        else
                                        {
                                            itemDia_min.Label = Translate(DIAMETER_MIN, "Durchmesser Min.");
                                            item_Dia_Max.Label = Translate(DIAMETER_MAX, "Durchmesser Max.");
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Überträgt den neuen Text aus einer Textbox ins Datenziel
        /// </summary>
        /// <typeparam name="T">Typ des Feldes</typeparam>
        /// <param name="fields">Quelldaten</param>
        /// <param name="type">Feldindex</param>
        /// <param name="newValue">Neuer Wert für das Feld</param>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {

            // Uses the same key and data check as the other overrides. Text for a key that is not
            // in the switch, such as TYPE, is ignored without any message.
            var typeVal = type as FIELD_ID?;
            if (!typeVal.HasValue || !(fields is IWorkstep))
                throw new NotSupportedException();

            var step = (IWorkstep)fields;

            switch (typeVal)
                {
                case FIELD_ID.NAME:
                    step.Name = newValue;
                    break;
                case FIELD_ID.COMMENT:
                    step.Comment = newValue;
                    break;
                case FIELD_ID.SEQUENCE:
                    // The sequence is parsed as an int in invariant culture. If parsing fails, the
                    // previous value is kept, so text like "abc" leaves Sequence unchanged.
                    if (TryParseInvariantCulture(newValue, out int sequence))
                        step.Sequence = sequence;
                    break;
                case FIELD_ID.CFACTOR:
                    // The factor is parsed as a float in invariant culture and written only if
                    // parsing succeeds, so a bad entry keeps the old factor.
                    if (TryParseInvariantCulture(newValue, out float cFactor, true))
                        step.CFactor = cFactor;
                    break;
                // The time and formula fields are stored as raw text with no parsing. A formula
                // string is saved exactly as it was typed.
                case FIELD_ID.TIME_SETUP:
                    step.Time_Setup = newValue;
                    break;
                case FIELD_ID.TIME_PROCESS:
                    step.Time_Process = newValue;
                    break;
                case FIELD_ID.TIME_SHARE:
                    step.Time_Share = newValue;
                    break;
                case FIELD_ID.TIME_SETUP_FORMULA:
                    step.Time_Setup_Formula = newValue;
                    break;
                case FIELD_ID.TIME_PROCESS_FORMULA:
                    step.Time_Process_Formula = newValue;
                    break;
                case FIELD_ID.TIME_SHARE_FORMULA:
                    step.Time_Share_Formula = newValue;
                    break;
                case FIELD_ID.DIA_min:
                    // Diameter and depth values go through DataFieldConverter, which passes the
                    // parsed float to the setter lambda. That lambda writes to the same step
                    // object that was cast above.
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => step.Dia_Min = f);
                    break;
                case FIELD_ID.DIA_max:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => step.Dia_Max = f);
                    break;
                case FIELD_ID.DE_Min:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => step.DE_Min = f);
                    break;
                case FIELD_ID.DE_Max:
                    DataFieldConverter.ConvertFloatFromString(newValue, (f) => step.DE_Max = f);
                    break;
            }

        }

        #endregion

    }
}

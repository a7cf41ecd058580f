/*
 * Edits a single workplan record in a property grid. FillPropertyGrid reads the record by name,
 * then CreateProperies builds four groups: basic settings, condition filter, usage and steps. Each
 * group is kept in a field so later calls can reach it. The generic Get/Set overrides map each
 * editor's FIELD_ID to a field of the record, and changing the type or assignment combo box passes
 * the change on to the child groups. SaveData, SaveAs and DeleteData write or remove the record
 * together with its filter, step rows and usage rows through the shared SQL connection. The group
 * fields are only set once CreateProperies has run, and the save paths and updateUI depend on that
 * order.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.Content.Kalkulation;
using ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ArbeitsplaenePropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Passed as the generic type argument to the Get/Set overrides to say which workplan field
        /// an editor reads or writes; NAME and REIHENFOLGE are handled there although
        /// FillGroupProperty_Workplan builds no editor for them.
        /// </summary>
        private enum FIELD_ID { NAME, TYPE, COMMENT, BEDINGUNG, REIHENFOLGE };

        /// <summary>
        /// Supplies the combo box lists and TranslateCalcType, which converts a workplan type into
        /// the form the filter and usage groups expect.
        /// </summary>
        private IimosDataList _dataList = null;

        /// <summary>
        /// The record being edited; replaced on every FillPropertyGrid and created empty by
        /// GetMainDataBaseItem when still null.
        /// </summary>
        protected Workplandef _workplan;

        ArbeitsplaeneSteps _planSteps = null;

        ArbeitsplaeneFilterbedingungen _planFilter = null;

        ArbeitsplaeneDependencies _planVerwendung = null;

        /// <summary>
        /// Built by FillGroupProperty_Workplan; unlike the other three groups it is a plain group
        /// filled with editors.
        /// </summary>
        GroupPropertyViewModel groupWorkplan = null;

        public Workplandef Workplan
        {
            get { return _workplan; }
            set { _workplan = value; }
        }

        #region Methoden
        public ArbeitsplaenePropertyGridViewModel()
            : base()
        {
            // The success flag is ignored, so _dataList is whatever TryResolve hands back.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        public override void FillPropertyGrid(string name)
        {
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_WORKPLANS);
            Image2 = null;
            // The base LoadWorkplanData always returns an object, but an override may return null,
            // hence the check below.
            _workplan = LoadWorkplanData(name);

            if (_workplan != null)
            {
                Name = _workplan.Name;
                // The editable name length is capped at the database column size of NAME.
                NameMaxLength = _workplan.GetFieldInfo("NAME").ColumnSize;
            }
            CreateProperies();
        }

        public void CreateProperies()
        {
            // Groups are collected in a fresh list and assigned to Properties only once all four
            // exist, so the grid sees one complete change.
            ObservableCollection<BasePropertyViewModel> group = new ObservableCollection<BasePropertyViewModel>();

            // Each FillGroupProperty call must run before its group's icon is set, since it
            // creates the object that the next line uses.
            FillGroupProperty_Workplan();
            groupWorkplan.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSWORKPLAN_16);
            group.Add(groupWorkplan);
            FillGroupProperty_Conditions();
            _planFilter.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSWORKPLAN_16);
            group.Add(_planFilter);
            FillGroupProperty_Verwendung();
            _planVerwendung.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSWORKPLAN_16);
            group.Add(_planVerwendung);
            FillGroupProperty_Steps();
            _planSteps.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSWORKPLAN_16);
            group.Add(_planSteps);

            // Runs after all groups exist because it toggles _planFilter and _planVerwendung; for
            // example AddType 2 shows the filter group and builds its filter for the current type.
            updateUI(_workplan.AddType);
            // The previous properties are torn down before the new list replaces them.
            DestroyProperties();
            Properties = group;
            OnPropertyChanged(() => Properties);
            // PropertyGridVisible is raised too, as its value may depend on Properties.
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public GroupPropertyViewModel FillGroupProperty_Workplan()
        {
            groupWorkplan = new GroupPropertyViewModel();
            groupWorkplan.Label = Translate(19713, "Grundeinstellungen");
            groupWorkplan.IsExpanded = true;

            if (_workplan != null)
            {
                // The type list feeds the TYPE combo box; the selected element's Index becomes
                // Workplan.Type in SetComboBoxValue.
                ObservableCollection<DataListElement> dataList = _dataList.GetList(IMOSDATALIST_TYPE.CALCULATION_PLANTYPE);
                groupWorkplan.Properties.Add(CreateComboBox(10010, "Typ", FIELD_ID.TYPE, _workplan, dataList));
                groupWorkplan.Properties.Add(CreateCommentTextBox(1225, "Kommentar", FIELD_ID.COMMENT, _workplan));
                // The assignment combo sets AddType, whose values 0, 1 and 2 drive updateUI.
                groupWorkplan.Properties.Add(CreateComboBox(19180, "Zuordnung Arbeitsplan", FIELD_ID.BEDINGUNG, _workplan, _dataList.GetList(IMOSDATALIST_TYPE.WORKPLAN_BEDINGUNG_TYP)));
            }

            return groupWorkplan;
        }

        public void FillGroupProperty_Conditions()
        {
            // The filter group loads the condition set referenced by the record and starts
            // collapsed.
            _planFilter = new ArbeitsplaeneFilterbedingungen(_workplan.ConditionID);
            _planFilter.IsExpanded = false;
        }

        public void FillGroupProperty_Verwendung()
        {
            // The usage group works with the translated type, while the steps group below receives
            // the raw Type.
            _planVerwendung = new ArbeitsplaeneDependencies(_workplan.ID, _dataList.TranslateCalcType(_workplan.Type), _workplan.Sequence);
            _planVerwendung.IsExpanded = false;
        }

        public void FillGroupProperty_Steps()
        {
            _planSteps = new ArbeitsplaeneSteps(_workplan.ID, _workplan.Type);
            _planSteps.IsExpanded = true;
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;

            // A record flagged Sys is reported as write-protected.
            if (_workplan != null && _workplan.Sys == true)
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return result;
        }

        /// <summary>
        /// Update Workplan 
        /// </summary>
        public void SaveData()
        {
            if (_workplan != null)
            {
                if (_planFilter != null)
                {
                    // The stored condition is deleted first, and Save then writes the current
                    // filter and returns the ID the record must reference.
                    if (_planFilter.ConditionID > 0)
                    {
                        ConditionsDataFilterViewModel.DeleteAll(_sqlConnect, _planFilter.ConditionID);
                    }

                    // The new condition ID is stored on the record before Update so that the
                    // written row points to it.
                    _workplan.ConditionID = _planFilter.Save();
                }

                // Step and usage rows are replaced by delete-then-insert only when Update reports
                // at least one changed row.
                if (_workplan.Update() > 0)
                {
                    WorkplanCollection.DeleteFromWorkPlan(_sqlConnect, _workplan.ID);
                    WorkplanCollection.InsertFromWorkPlan(_sqlConnect, _workplan.ID, _planSteps.Collection);

                    // Usage rows are always removed; they are written back only in usage mode
                    // (AddType 0), otherwise the in-memory list is cleared to match the database.
                    CmscalcplandefCollection.DeleteCmscalcplandefByWorkPlan(_sqlConnect, _workplan.ID);
                    // Insert elements only if Muster.AddType = 0 otherwise remove 
                    if (_workplan.AddType == 0)
                    {
                        CmscalcplandefCollection.InsertCmscalcplandef(_sqlConnect, _workplan.ID, _planVerwendung.Collection);
                    }
                    else if (_planVerwendung != null)
                    {
                        _planVerwendung.ClearCollection();
                    }
                }
                // Clears the child groups' change flags so GetDataChanged does not report them
                // again after saving.
                _planSteps.ResetDataChanged();
                _planVerwendung.ResetDataChanged();
            }
        }

        public void SaveAs(string newname)
        {
            if (_workplan != null)
            {
                if (_planFilter != null)
                {
                    // The condition ID returned by SaveAs becomes the condition of the new record.
                    _workplan.ConditionID = _planFilter.SaveAs();
                }

                // Renaming the in-memory object and calling Insert writes it as a new row while
                // the original row stays as it was.
                _workplan.Name = newname;

                if (_workplan.Insert() > 0)
                {
                    // Insert's result is only tested for being positive, so the new row's ID is
                    // looked up by its name.
                    int newID = Workplan.GetIdWorkPlan(_sqlConnect, newname);
                    WorkplanCollection.InsertFromWorkPlan(_sqlConnect, newID, _planSteps.Collection);
                    // Unlike SaveData, usage rows are inserted here whatever AddType is.
                    CmscalcplandefCollection.InsertCmscalcplandef(_sqlConnect, newID, _planVerwendung.Collection);
                }

                _planSteps.ResetDataChanged();
                _planVerwendung.ResetDataChanged();
            }
        }

        public void DeleteData()
        {
            if (_workplan != null)
            {
                /// Delete Workplandef 
                int filterbedingungid = 0;

                // The condition ID is read before the record is deleted so its filter rows can be
                // removed.
                filterbedingungid = _workplan.ConditionID;

                if (filterbedingungid > 0)
                {
                    ConditionsDataFilterViewModel.DeleteAll(_sqlConnect, filterbedingungid);
                }

                WhereTemplate newwhere = new WhereTemplate();
                newwhere.ID = "NAME";
                newwhere.Value = _workplan.Name;
                // The record itself is deleted by NAME, while the dependent rows below are deleted
                // by the ID still held in memory.
                _workplan.Delete(newwhere);

                WorkplanCollection.DeleteFromWorkPlan(_sqlConnect, _workplan.ID);
                CmscalcplandefCollection.DeleteCmscalcplandefByWorkPlan(_sqlConnect, _workplan.ID);
                IimosFavoriteList favoriteList = null;
                // The favorites entry is removed by name only when a favorite list service is
                // registered.
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out favoriteList))
                {
                    favoriteList.RemoveFavourite(EnumShare.FavoriteListType.Organizer_Workplan, _workplan.Name);
                }
            }
        }

        #endregion

        #region Helperfunktionen
        /// <summary>
        /// Lazily creates an empty record with its field defaults so the base class always has an
        /// item to work on; the record is also kept in _workplan.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_workplan == null)
            {
                _workplan = new Workplandef(_sqlConnect);
                _workplan.ReadEmptyFields();
            }
            return _workplan;
        }

        /// <summary>
        /// Reads the record whose NAME equals the given value; the returned object is new on every
        /// call.
        /// </summary>
        public virtual Workplandef LoadWorkplanData(string ElementID)
        {
            Workplandef dataHolder;

            dataHolder = new Workplandef(_sqlConnect);
            WhereTemplate whereItem = new WhereTemplate();
            whereItem.ID = "NAME";
            whereItem.Value = ElementID;
            dataHolder.Read(whereItem);

            return dataHolder;
        }

        /// <summary>
        /// The type argument must be a FIELD_ID and the data an IWorkplandef, otherwise
        /// NotSupportedException is thrown; TYPE and BEDINGUNG fall through and yield an empty
        /// string.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? currentType = type as FIELD_ID?;
            if (currentType == null || !(fields is IWorkplandef))
            {
                throw new NotSupportedException();
            }

            IWorkplandef workdef = (IWorkplandef)fields;
            string result = string.Empty;
            switch (currentType.Value)
            {
                case FIELD_ID.NAME:
                    result = workdef.Name;
                    break;

                case FIELD_ID.COMMENT:
                    result = workdef.Comment;
                    break;

                case FIELD_ID.REIHENFOLGE:
                    // Sequence is numeric and is converted to text for the editor.
                    result = DataFieldConverter.ConvertToString(workdef.Sequence);
                    break;
            }
            return result;
        }
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? currentType = type as FIELD_ID?;
            if (currentType == null || !(fields is IWorkplandef))
            {
                throw new NotSupportedException();
            }
            return GetStringLength((IWorkplandef)fields, currentType.Value);
        }

        /// <summary>
        /// Returns the database column size for NAME and COMMENT; any other field is logged as an
        /// error and yields 0.
        /// </summary>
        private int GetStringLength(IWorkplandef workdef, FIELD_ID type)
        {
            int result;
            switch (type)
            {
                case FIELD_ID.NAME:
                    result = workdef.GetFieldInfo("NAME").ColumnSize;
                    break;

                case FIELD_ID.COMMENT:
                    result = workdef.GetFieldInfo("COMMENT").ColumnSize;
                    break;

                default:
                    imosLogging.Log(CoderE.None, SeverityE.Error, string.Format(
                        "ArbeitsplaenePropertyGridViewModel.GetStringLength(IWorkplandef, FIELD_ID): type {0} not implemented, res == 0", type));
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// TYPE and BEDINGUNG map to Type and AddType; any other field yields null.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? currentType = type as FIELD_ID?;
            if (currentType == null || !(fields is IWorkplandef))
            {
                throw new NotSupportedException();
            }

            IWorkplandef workplan = (IWorkplandef)fields;
            object result = null;
            switch (currentType.Value)
            {
                case FIELD_ID.TYPE:
                    result = workplan.Type;
                    break;
                case FIELD_ID.BEDINGUNG:
                    result = workplan.AddType;
                    break;
            }
            return result;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || !(fields is IWorkplandef))
            {
                throw new NotSupportedException();
            }
            IWorkplandef plan = (IWorkplandef)fields;

            switch (fieldType.Value)
            {
                case FIELD_ID.NAME:
                    plan.Name = newValue;
                    break;
                case FIELD_ID.COMMENT:
                    plan.Comment = newValue;
                    break;
                case FIELD_ID.REIHENFOLGE:
                    // The parsed number reaches Sequence through the callback passed to
                    // ConvertIntFromString.
                    DataFieldConverter.ConvertIntFromString(newValue,
                        f => plan.Sequence = f);
                    break;
            }
        }
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || !(fields is IWorkplandef))
            {
                throw new NotSupportedException();
            }

            IWorkplandef workplan = (IWorkplandef)fields;

            switch (fieldType.Value)
            {
                case FIELD_ID.TYPE:
                    // A type change is passed on to the dependent groups: steps get the raw type,
                    // usage the translated type.
                    workplan.Type = newValue.Index;
                    if (_planSteps != null && _planSteps.Type != workplan.Type)
                    {
                        _planSteps.SwitchType(workplan.Type);
                    }
                    if (_planVerwendung != null && _planVerwendung.Type != workplan.Type)
                    {
                        _planVerwendung.SwitchType(_dataList.TranslateCalcType(_workplan.Type));
                    }
                    if (_planFilter != null)
                    {
                        // Resetting ConditionID to 0 and rebuilding the filter for the translated
                        // type detaches the group from the stored condition set.
                        _planFilter.ConditionID = 0;
                        _planFilter.CreateFilter(_dataList.TranslateCalcType(_workplan.Type));
                    }
                    break;
                case FIELD_ID.BEDINGUNG:
                    workplan.AddType = newValue.Index; 
                    // Visibility is updated at once, so switching to condition mode (2) shows and
                    // builds the filter while modes 0 and 1 delete it.
                    updateUI(workplan.AddType);
                    break;
            }
        }

        /// <summary>
        /// Mode 0 shows usage, mode 1 hides both groups, and mode 2 shows the filter; leaving
        /// filter mode deletes the filter, and any other index changes nothing.
        /// </summary>
        private void updateUI(int index)
        {
            switch(index)
            {
                case 0:
                    // verwendung
                    _planFilter.IsVisible = false;
                    _planFilter.DeleteFilter();
                    _planVerwendung.IsVisible = true;
                    break;
                case 1:
                    // immer
                    _planFilter.IsVisible = false;
                    _planFilter.DeleteFilter();
                    _planVerwendung.IsVisible = false;
                    break;
                case 2:
                    // Bedingung
                    _planFilter.IsVisible = true;
                    _planFilter.CreateFilter(_dataList.TranslateCalcType(_workplan.Type));
                    _planVerwendung.IsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Combines the base flag with the flags of the filter, usage and step groups; checking
        /// stops at the first group that reports a change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool result = base.GetDataChanged();

            if (!result && _planFilter != null)
            {
                result = _planFilter.DataChanged;
            }

            if (!result && _planVerwendung != null)
            {
                result = _planVerwendung.DataChanged;
            }

            if (!result && _planSteps != null)
            {
                result = _planSteps.DataChanged;
            }

            return result;
        }

        /// <summary>
        /// Writes the current filter and stores the returned condition ID on the record, without
        /// updating the record itself.
        /// </summary>
        private void SaveCondition()
        {
            if (_planFilter != null)
            {
                _workplan.ConditionID = _planFilter.Save();
            }
        }

        #endregion
    }
}

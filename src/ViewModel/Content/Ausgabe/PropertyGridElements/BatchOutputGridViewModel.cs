/*
 * Edits one output batch definition and its batch items in a property grid. FillPropertyGrid reads
 * the definition by name, and CreateProperties builds a basic-settings group (output mode,
 * description, sequence and two flags) plus an items group. The grid then reads and writes those
 * fields through the typed Get and Set overrides at the bottom. The output mode drives the rest:
 * only mode 0 shows the bill-of-materials and FXM check boxes, and changing the mode clears the
 * items group and passes it the new mode. SaveData updates the existing definition row and SaveAs
 * inserts a renamed copy. Both leave the items to the items group, so CreateProperties must have
 * run first.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bots;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BatchOutputGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Hides the base FIELD_ID; these ids go to the Create* helpers and come back as the
        /// generic T of the overrides. STARTMODE has no control in FillDefaultSettings, but the
        /// getters and setters still handle it.
        /// </summary>
        private new enum FIELD_ID
        {
            SEQUENCE,
            TEXT,
            STARTMODE,
            SAVEMODE,
            FXMMODE,
            OUTPUTMODE
        }

        IimosFavoriteList _favouriteList;
        /// <summary>
        /// The definition record, created lazily by GetMainDataBaseItem or LoadBatchOutputDefData
        /// and then reused, so each load reads into the same object.
        /// </summary>
        protected OutputBatchDefinition _batchdef = null;

        /// <summary>
        /// These three are kept as fields so SetComboBoxValue can show or hide the two check boxes
        /// when the output mode changes. They stay null until FillDefaultSettings has run.
        /// </summary>
        ComboBoxPropertyViewModel _comboOutputmode;
        CheckBoxPropertyViewModel _checkBomFlag;
        CheckBoxPropertyViewModel _checkFxmFlag;


        IimosDataList _dataList;
        /// <summary>
        /// Built by CreateProperties from Name and the current output mode. SaveData, SaveAs and
        /// GetDataChanged all go through it.
        /// </summary>
        BatchOutputExpanderPropertyViewModel _batchitemsGroup = null;

        public BatchOutputGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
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
        /// Reads the named definition, limits the name field to 30 characters and builds the grid.
        /// Name is copied before CreateProperties because the items group is created from it. A
        /// failed Read is not caught here and reaches the caller.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;

            LoadBatchOutputDefData(name);
            NameMaxLength = 30;

            if (_batchdef != null)
            {
                Name = _batchdef.Name;

                CreateProperties();
            }
        }

        /// <summary>
        /// Builds the new list fully before DestroyProperties removes the old one, then assigns it
        /// and raises notifications so the view rebinds. It needs _batchdef, because the items
        /// group takes its output mode from it.
        /// </summary>
        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel grpDefaultSettings = FillDefaultSettings();
            grpDefaultSettings.Icon =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PREV_HEADDATA);

            items.Add(grpDefaultSettings);

            // The items group receives the output mode at creation, and SetComboBoxValue updates
            // it later.
            _batchitemsGroup = new BatchOutputExpanderPropertyViewModel(Name, _batchdef.Outputmode);
            items.Add(_batchitemsGroup);

            DestroyProperties();
            Properties = items;


            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Creates the five controls bound to _batchdef, which must already be set because
        /// Outputmode is read directly. The mode combo takes its choices from the OUTPUTBATCH_MODE
        /// data list. The check boxes start visible only for mode 0, the same rule SetComboBoxValue
        /// applies when the mode changes.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel groupInner = new GroupPropertyViewModel()
            {
                Label = this.Translate(19713, "Grundeinstellungen"),
                Image =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PREV_HEADDATA)
            };

            _comboOutputmode = CreateComboBox(10029, "Modus", FIELD_ID.OUTPUTMODE, _batchdef, _dataList.GetList(IMOSDATALIST_TYPE.OUTPUTBATCH_MODE));
            groupInner.Properties.Add(_comboOutputmode);
            groupInner.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.TEXT, _batchdef));
            groupInner.Properties.Add(CreateNumTextBox(19178, "Reihenfolge", FIELD_ID.SEQUENCE, _batchdef, NumBasePropertyViewModel.CONV_TYPE.INT));

            // The bill-of-materials box is bound to SAVEMODE, so any non-zero stored Savemode
            // shows it checked.
            _checkBomFlag = CreateCheckBox(19384, "Stückliste erzeugen", FIELD_ID.SAVEMODE, _batchdef);
            if (_batchdef.Outputmode == 0)
                _checkBomFlag.IsVisible = true;
            else
                _checkBomFlag.IsVisible = false;

            groupInner.Properties.Add(_checkBomFlag);

            _checkFxmFlag = CreateCheckBox(24105, "FXM Daten erzeugen", FIELD_ID.FXMMODE, _batchdef);
            if (_batchdef.Outputmode == 0)
                _checkFxmFlag.IsVisible = true;
            else
                _checkFxmFlag.IsVisible = false;

            groupInner.Properties.Add(_checkFxmFlag);
            groupInner.Properties.Add(new EmptyPropertyViewModel());

            return groupInner;
        }


        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_batchdef != null && _batchdef.Sys == true)
            {
                retVal |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return retVal;
        }

        /// <summary>
        /// Returns true when any top-level group reports DataChanged or the items group reports
        /// changed grid data. The second check runs even when no group flag is set, so edits to the
        /// items alone count as a change.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = false;

            foreach (BasePropertyViewModel group in this.Properties)
            {
                if(group.DataChanged == true)
                {
                    dataChanged = true;
                    break;
                }
            }

            if(_batchitemsGroup != null && _batchitemsGroup.IsGridDataChanged() == true)
            {
                dataChanged = true;
            }

            return dataChanged;
        }

        /// <summary>
        /// Writes the definition with Update, so its row must already exist under the current name,
        /// then saves the items and clears the change flag. Without CreateProperties,
        /// _batchitemsGroup is null and the items call throws after the definition has already been
        /// updated.
        /// </summary>
        public void SaveData()
        {
            if (_batchdef != null)
            {
                _batchdef.Update();                
            }

            _batchitemsGroup.SaveItems();

            SetChange(false);
        }

        /// <summary>
        /// Stores a copy under newname. The record is renamed and inserted with Startmode and
        /// Savemode forced to 1, whatever the check boxes showed, and then the items group writes
        /// its items under newname. The change flag is left as it is here.
        /// </summary>
        public void SaveAs(string newname)
        {           
            if (_batchdef != null)
            {
                _batchdef.Name = newname;
                _batchdef.Startmode = 1;
                _batchdef.Savemode = 1;
                _batchdef.Insert();
            }

            _batchitemsGroup.SaveNewItems(newname);
        }


        /// <summary>
        /// Removes the definition row and its item rows stored under name; a null or empty name
        /// does nothing. Exceptions are not caught here.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (string.IsNullOrEmpty(name) == false)
            {
                OutputBatchDefinition.Delete(sqlConnect, name);
                OutputBatchItem.Delete(sqlConnect, name);
            }
        }

        /// <summary>
        /// Lazily creates a blank definition with ReadEmptyFields for a new entry. An existing
        /// record, whether loaded or blank, is returned as it is.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_batchdef == null)
            {
                _batchdef = new OutputBatchDefinition(_sqlConnect);
                _batchdef.ReadEmptyFields();
            }

            return _batchdef;
        }

        /// <summary>
        /// Reads the named row into the existing record object, or into a new one when none exists
        /// yet. A failed read throws to the caller.
        /// </summary>
        public virtual void LoadBatchOutputDefData(string name)
        {
            if (_batchdef == null)
            {
                _batchdef = new OutputBatchDefinition(_sqlConnect);
            }

            _batchdef.Read(name);
        }

        #region private methods

        protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {
            // T is unconstrained, so the as-cast to FIELD_ID? yields null for any other type
            // instead of failing with an invalid cast; that null then leads to
            // NotSupportedException.
            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }
            IOutputBatchDefinition batch = (IOutputBatchDefinition)fields;

            string retVal = string.Empty;

            // SAVEMODE and OUTPUTMODE have no case and give an empty string. The numeric fields
            // are turned into text by DataFieldConverter.
            switch (currType.Value)
            {
                case FIELD_ID.TEXT:
                    retVal = batch.TextLong;
                    break;
                case FIELD_ID.SEQUENCE:
                    retVal = WPFFramework.HelperClassen.DataFieldConverter.ConvertToString(batch.Sequence);
                    break;
                case FIELD_ID.STARTMODE:
                    retVal = WPFFramework.HelperClassen.DataFieldConverter.ConvertToString(batch.Startmode);
                    break;
                case FIELD_ID.FXMMODE:
                    retVal = WPFFramework.HelperClassen.DataFieldConverter.ConvertToString(batch.Fxmmode);
                    break;
            }

            return retVal;
        }

        protected override bool GetCheckBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }
            IOutputBatchDefinition batch = (IOutputBatchDefinition)fields;

            bool retVal = false;

            switch (currType.Value)
            {
                case FIELD_ID.SAVEMODE:
                    // Any non-zero stored value reads as checked. For example, Savemode 2 shows
                    // checked, and unchecking then checking the box writes 0 and then 1, not 2.
                    retVal = batch.Savemode != 0 ? true : false;
                    break;
                case FIELD_ID.STARTMODE:
                    retVal = batch.Startmode != 0 ? true : false;
                    break;
                case FIELD_ID.FXMMODE:
                    retVal = batch.Fxmmode != 0 ? true : false;
                    break;
            }

            return retVal;
        }
        protected override System.Windows.Media.ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }

            System.Windows.Media.ImageSource retVal = null;

            // Only the description gets its own image; every other id maps to NO_IMAGE.
            switch (currType.Value)
            {
                case FIELD_ID.TEXT:
                    retVal =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.STDAT_ACADTABLE_BESCHREIBUNGSTEXT);
                    break;
                case FIELD_ID.SEQUENCE:
                    retVal =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.STARTMODE:
                    retVal =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SAVEMODE:
                    retVal =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.FXMMODE:
                    retVal =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.OUTPUTMODE:
                    retVal =  WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// This method is private and non-generic, so it does not override the base
        /// GetStringLength&lt;T&gt;. Only TEXT has a limit here, taken from the TEXTLONG column
        /// size; -1 is returned for any other id.
        /// </summary>
        private int GetStringLength(imos.Data.IimosData fields, FIELD_ID type)
        {
            if (fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }
            IOutputBatchDefinition batch = (IOutputBatchDefinition)fields;

            int retVal = -1;
            switch (type)
            {
                case FIELD_ID.TEXT:
                    retVal = batch.GetFieldInfo("TEXTLONG").ColumnSize;
                    break;
            }

            return retVal;
        }

        protected override object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            object retVal = null;

            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }
            IOutputBatchDefinition batch = (IOutputBatchDefinition)fields;

            if (currType != null)
            {
                switch (currType.Value)
                {
                    case FIELD_ID.OUTPUTMODE:
                        // Outputmode is returned boxed as an int. For any other id the result
                        // stays null.
                        retVal = batch.Outputmode;
                        break;
                }
            }

            return retVal;
        }


        /// <summary>
        /// The checks are made on fields, but the value is written to _batchdef. Both are the same
        /// object when the controls were created in FillDefaultSettings.
        /// </summary>
        protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {
            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }

            switch (currType)
            {
                case FIELD_ID.TEXT:
                    _batchdef.TextLong = newValue;
                    break;
                case FIELD_ID.SEQUENCE:
                    // Sequence is assigned only inside the callback, with the int the converter
                    // passes to it.
                    WPFFramework.HelperClassen.DataFieldConverter.ConvertIntFromString(newValue,
                            (f) =>
                            {
                                _batchdef.Sequence = f;
                            }
                            );
                    break;
            }
        }

        protected override void SetCheckBoxValue<T>(imos.Data.IimosData fields, T type, bool newValue)
        {
            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }

            // A checked box stores 1 and an unchecked box stores 0.
            switch (currType)
            {
                case FIELD_ID.STARTMODE:
                    _batchdef.Startmode = newValue ? 1 : 0;
                    break;
                case FIELD_ID.SAVEMODE:
                    _batchdef.Savemode = newValue ? 1 : 0;
                    break;
                case FIELD_ID.FXMMODE:
                    _batchdef.Fxmmode = newValue ? 1 : 0;
                    break;
            }
        }


        /// <summary>
        /// A null selection changes nothing. For OUTPUTMODE the selected element's Index becomes
        /// the mode. For example, picking Index 0 shows both check boxes, while any other index,
        /// such as 2, hides them. In both cases the items group is cleared and then given the new
        /// mode.
        /// </summary>
        protected override void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? currType = type as FIELD_ID?;
            if (currType == null || fields is IOutputBatchDefinition == false)
            {
                throw new NotSupportedException();
            }

            if (newValue != null)
            {
                switch (currType.Value)
                {
                    case FIELD_ID.OUTPUTMODE:
                        _batchdef.Outputmode = newValue.Index;
                        if (_batchdef.Outputmode == 0)
                        {
                            _checkBomFlag.IsVisible = true;
                            _checkFxmFlag.IsVisible = true;
                        }
                        else
                        {
                            _checkBomFlag.IsVisible = false;
                            _checkFxmFlag.IsVisible = false;
                        }

                        _batchitemsGroup.ClearItems();
                        _batchitemsGroup.SetOutputMode(_batchdef.Outputmode);
                        break;

                }
            }
        }
        #endregion
    }
}

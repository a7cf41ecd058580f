/*
 * A view model for one row of a CAM component parameter grid. It wraps an ICamDlComponentParameter
 * and exposes its sequence number, name, comment, type and value for editing, and each setter that
 * writes to the wrapped object also sets DataChanged. The constructor calls FillPropertyGrid,
 * which builds the three-entry type list and preselects the entry that matches the stored type. It
 * also builds a formula text box for the value, offering the parameter variables read through
 * _sqlConnect. That text box reads and writes through the GetStringValue, SetStringValue and
 * GetFieldText overrides, keyed by the private FIELD_ID enum. Row moves, additions and removals
 * only raise events here, for whatever subscribes to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using imos.Data;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using System.Linq.Expressions;
using imos.Data.Model.Basisdaten;
using System.Collections.ObjectModel;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMComponentsParamaterItemViewModel : BasePropertyGridViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Fields

        /// <summary>
        /// The wrapped record; every property below reads from and writes to it rather than keeping
        /// its own copy.
        /// </summary>
        private ICamDlComponentParameter _parameter;
        ObservableCollection<DataListElement> _typeList = new ObservableCollection<DataListElement>();
        DataListElement _selectedType;
        private WPFFramework.ViewModel.BasePropertyViewModel _valueSnapin;
        private RelayCommand _arrowDownButtonClick;
        private RelayCommand _arrowUpButtonClick;
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;

        #endregion

        #region Events
        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;
        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;
        #endregion

        #region Properties
        public ICamDlComponentParameter Parameter { get { return _parameter; } }

        public string Nr
        {
            // A null parameter shows as an empty string instead of throwing.
            get { return _parameter?.SequenceNum.ToString() ?? string.Empty; }
            set
            {
                // This setter dereferences _parameter without a null check, so it needs a
                // parameter. Convert.ToInt32 turns "12" into 12 and a null string into 0, and it
                // throws FormatException for text such as "abc".
                _parameter.SequenceNum = Convert.ToInt32(value);
                DataChanged = true;
                OnPropertyChanged(() => Nr);
            }
        }

        public string ParameterName
        {
            get { return _parameter?.ParameterName ?? string.Empty; }
            set
            {
                // With no parameter the edit is dropped and DataChanged keeps its previous value.
                if (_parameter != null)
                {
                    _parameter.ParameterName = value;
                    DataChanged = true;
                }
            }
        }

        public string Comment
        {
            get { return _parameter?.Comment ?? string.Empty; }
            set
            {
                // Same guard as ParameterName: without a parameter the comment is not stored.
                if (_parameter != null)
                {
                    _parameter.Comment = value;
                    DataChanged = true;
                }
            }
        }

        public ObservableCollection<DataListElement> TypeList
        {
            get { return _typeList; }
            set { _typeList = value; }
        }

        public DataListElement SelectedType
        {
            get { return _selectedType; }
            set
            {
                // ParameterType is written back only when SetProperty reports a change. Because
                // FillPropertyGrid assigns this property, the preselection also writes
                // ParameterType back and sets DataChanged whenever SetProperty reports a change.
                if (SetProperty(ref _selectedType, value, () => SelectedType))
                {
                    _parameter.ParameterType = value.Index;
                    DataChanged = true;
                }
            }
        }

        public WPFFramework.ViewModel.BasePropertyViewModel ValueSnapIn
        {
            get { return _valueSnapin; }
            set { SetProperty(ref _valueSnapin, value, () => ValueSnapIn); }
        }
        #endregion

        #region constructor
        /// <summary>
        /// The parameter must be set before FillPropertyGrid runs, because that method reads
        /// _parameter.ParameterType and passes _parameter to the value editor.
        /// </summary>
        public CAMComponentsParamaterItemViewModel(ICamDlComponentParameter parameter)
            : base()
        {
            _parameter = parameter;
            FillPropertyGrid(string.Empty);
        }
        #endregion

        #region BasePropertyRowViewModel
        #region Overrides
        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// The name argument is not used. Each call replaces TypeList with a new collection and
        /// creates a new ValueSnapIn.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            DataListElement editType = null;

            TypeList = new ObservableCollection<DataListElement>();
            editType = new DataListElement
            {
                Index = (int)RECIPEPARAMETER_PARAMETERTYPE.String,
                Name = Translate(25569, "Zeichenkette")
            };
            TypeList.Add(editType);
            // If the stored type matches none of the three entries, SelectedType keeps its earlier
            // value, which is null on the first call.
            if (_parameter.ParameterType == (int)RECIPEPARAMETER_PARAMETERTYPE.String)
            {
                SelectedType = editType;
            }

            editType = new DataListElement
            {
                Index = (int)RECIPEPARAMETER_PARAMETERTYPE.Double,
                Name = Translate(1201, "Zahl")
            };
            TypeList.Add(editType);
            if (_parameter.ParameterType == (int)RECIPEPARAMETER_PARAMETERTYPE.Double)
            {
                SelectedType = editType;
            }

            editType = new DataListElement
            {
                Index = (int)RECIPEPARAMETER_PARAMETERTYPE.Calculated,
                Name = Translate(25570, "Berechnung")
            };
            TypeList.Add(editType);
            if (_parameter.ParameterType == (int)RECIPEPARAMETER_PARAMETERTYPE.Calculated)
            {
                SelectedType = editType;
            }

            ObservableCollection<DataListElement> parameterVarList = new ObservableCollection<DataListElement>();
            // Reads the parameter variable records through the inherited _sqlConnect.
            var paramVars = (new CamDlComponentParameterVarCollection(_sqlConnect)).GetimosDataCollection();

            DataListElement element = null;
            foreach (var parameterVar in paramVars)
            {
                element = new DataListElement();
                // Key holds the display text, translated by message number with the raw variable
                // name as the fallback, while Name keeps the raw variable name.
                element.Key = Translate(parameterVar.MsgNum, parameterVar.ParameterVar);
                element.Name = parameterVar.ParameterVar;
                element.Data = false;
                parameterVarList.Add(element);
            }

            // The editor is tied to FIELD_ID.VALUE, so its reads and writes arrive in the
            // GetStringValue and SetStringValue overrides below.
            ValueSnapIn = CreateCAMGridFormulaTextBox(FIELD_ID.VALUE, _parameter, parameterVarList);
        }

        #endregion

        #region GetString Methoden
        /// <summary>
        /// For VALUE this returns the Comment, while GetStringValue returns ParameterValue, so the
        /// field text and the edited value come from different members.
        /// </summary>
        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            string retValue = string.Empty;

            // "as FIELD_ID?" yields null for any other T, such as int, and that case throws
            // NotSupportedException, as does a record of another type.
            FIELD_ID? FieldId = type as FIELD_ID?;
            if (FieldId == null || !(fields is ICamDlComponentParameter))
                throw new NotSupportedException();

            ICamDlComponentParameter item = (ICamDlComponentParameter)fields;

            switch ((FIELD_ID)FieldId)
            {
                case FIELD_ID.VALUE:
                    retValue = item.Comment;
                    break;
            }

            return retValue;
        }

        #endregion

        #region SetString Methoden

        /// <summary>
        /// A write through the value editor stores the new text as ParameterValue and marks the row
        /// as changed.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? FieldId = type as FIELD_ID?;
            if (FieldId == null || !(fields is ICamDlComponentParameter))
                throw new NotSupportedException();

            ICamDlComponentParameter item = (ICamDlComponentParameter)fields;

            switch ((FIELD_ID)FieldId)
            {
                case FIELD_ID.VALUE:
                    item.ParameterValue = newValue;
                    DataChanged = true;
                    break;
            }
        }

        #endregion

        #region GetStringValue Methoden
        /// <summary>
        /// Supplies the text the value editor shows and edits: the stored ParameterValue, or an
        /// empty string for an ID that the switch does not handle.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            string retValue = string.Empty;

            FIELD_ID? FieldId = type as FIELD_ID?;
            if (FieldId == null || !(fields is ICamDlComponentParameter))
                throw new NotSupportedException();

            ICamDlComponentParameter item = (ICamDlComponentParameter)fields;

            switch ((FIELD_ID)FieldId)
            {
                case FIELD_ID.VALUE:
                    retValue = item.ParameterValue;
                    break;
            }

            return retValue;
        }
        #endregion

        #endregion

        #region Commands

        public RelayCommand ArrowDownButtonClick
        {
            get
            {
                // The command is created on first access and added to Commands only once.
                if (_arrowDownButtonClick == null)
                {
                    _arrowDownButtonClick = new RelayCommand(ArrowDownButtonClickMethod);
                    Commands.Add(_arrowDownButtonClick);
                }
                return _arrowDownButtonClick;
            }
        }

        private void ArrowDownButtonClickMethod(object param)
        {
            // Without subscribers the click does nothing; the row does not move itself.
            if (OnArrowDownButtonClick != null)
                OnArrowDownButtonClick(this, EventArgs.Empty);
        }

        public RelayCommand ArrowUpButtonClick
        {
            get
            {
                if (_arrowUpButtonClick == null)
                {
                    _arrowUpButtonClick = new RelayCommand(ArrowUpButtonClickMethod);
                    Commands.Add(_arrowUpButtonClick);
                }
                return _arrowUpButtonClick;
            }
        }

        private void ArrowUpButtonClickMethod(object param)
        {
            if (OnArrowUpButtonClick != null)
                OnArrowUpButtonClick(this, EventArgs.Empty);
        }
        #endregion

        #region Context Menu

        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The menu is built on the first call and cached, so the sender from that first call
            // fixes the items. It joins the add-row items and the remove-row items, in that order.
            return _contextMenu ?? (_contextMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender).Concat(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender)));
        }

        public RelayCommand AddNewRowCommand
        {
            // Created lazily like the arrow commands, but not added to Commands.
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)); }
        }

        private void AddNewRowCommandMethod(object param)
        {
            // Only raises OnAddNewRow; this row view model does not create the new row itself.
            OnAddNewRow?.Invoke(this, EventArgs.Empty);
        }

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod)); }
        }
        private void RemoveRowCommandMethod(object param)
        {
            // Only raises OnRemoveRow; the row does not remove itself from any collection.
            OnRemoveRow?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Varitables for Parameters and value
        /// <summary>
        /// VALUE is the only field ID; the three string overrides throw for any other key type and
        /// return an empty string for an ID the switch does not handle.
        /// </summary>
        private enum FIELD_ID
        {
            VALUE
        }
        #endregion
    }

}

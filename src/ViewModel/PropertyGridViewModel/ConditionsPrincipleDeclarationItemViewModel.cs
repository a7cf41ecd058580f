/*
 * View model for one grid row of a principle declaration, binding one record to a selectable
 * condition attribute (stored as the record's LeftValue) and an identifier. On construction it
 * lists the attributes visible for the condition type, resolving names and data types from
 * in-memory services and preselecting the stored attribute. Save and SaveAs insert the record when
 * its fields are filled; the parent collection deletes the old rows beforehand. Context menu items
 * and two commands raise OnAddNewRow and OnRemoveRow, which the parent handles by adding a row or
 * removing this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.Models;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ConditionsPrincipleDeclarationItemViewModel : GridRowItemViewModel
 ,IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Members
        /// <summary>
        /// Sole source of this row's DataChanged; it is set by attribute selection and by new rows,
        /// and cleared after saving.
        /// </summary>
        private bool _attrChanged;
        private IConditionsAttrNameDataMem _conditionsAttrNameData;
        private IConditionsAttrVisibilityDataMem _conditionsAttrVisibilityData;
        private DataListElement _selectedAttribute;
        private List<DataListElement> _attributeList;
        private IConditionPrincipleDeclarations _principleDeclaration;
        private int _conditionType;
        #endregion
        #region Properties
        public bool AttrChanged
        {
            get { return _attrChanged; }
            // Also raises a change notification for DataChanged, which is derived from this flag.
            set { this.SetProperty(ref _attrChanged, value, () => this.DataChanged); }
        }
        public IConditionsAttrNameDataMem ConditionsAttrNameData
        {
            get
            {
                // Resolved from the service locator on first use unless a value was set
                // beforehand.
                if (_conditionsAttrNameData == null)
                    _conditionsAttrNameData = ServiceLocator.Resolve<IConditionsAttrNameDataMem>();
                return _conditionsAttrNameData;
            }
            set
            {
                _conditionsAttrNameData = value;
            }
        }

        public IConditionsAttrVisibilityDataMem ConditionsAttrVisibilityData
        {
            get
            {
                if (_conditionsAttrVisibilityData == null)
                    _conditionsAttrVisibilityData = ServiceLocator.Resolve<IConditionsAttrVisibilityDataMem>();
                return _conditionsAttrVisibilityData;
            }
            set
            {
                _conditionsAttrVisibilityData = value;
            }
        }
        /// <summary>
        /// Setting copies the element's key into the record's LeftValue and marks the row changed
        /// without raising a notification.
        /// </summary>
        public DataListElement SelectedAttribute
        {
            get { return _selectedAttribute; }
            set
            {
                _selectedAttribute = value;
                if (_principleDeclaration != null)
                {
                    _principleDeclaration.LeftValue = _selectedAttribute.Key;
                }
                _attrChanged = true;
            }
        }

        public List<DataListElement> AttributeList
        {
            get { return _attributeList; }
            set { this.SetProperty(ref _attributeList, value, () => AttributeList); }
        }

        /// <summary>
        /// Reads and writes the record directly; changing it does not set _attrChanged.
        /// </summary>
        public string Identifier
        {
            get { return _principleDeclaration.Identifier; }
            set
            { _principleDeclaration.Identifier = value; }
        }
        #endregion
        #region Construction
        public ConditionsPrincipleDeclarationItemViewModel(IConditionPrincipleDeclarations principleDeclaration, int conditionType)
        {
            _principleDeclaration = principleDeclaration;
            _conditionType = conditionType;
            // Filling the list may select the stored attribute through SelectedAttribute, which
            // sets _attrChanged; resetting it afterwards keeps a freshly loaded row clean.
            this.FillAttributeList();
            _attrChanged = false;
        }

        private void FillAttributeList()
        {
            // For a condition type of 0 or less nothing is loaded and AttributeList stays null.
            if (_conditionType > 0)
            {
                AttributeList = new List<DataListElement>();
                List<DataListElement> attributeLE = new List<DataListElement>();
                List<int> typeList = new List<int>() { _conditionType };
                IEnumerable<IConditionsAttrVisibility> visibilities = ConditionsAttrVisibilityData.GetList(typeList);
                DataListElement attributeEntry = null;
                foreach (IConditionsAttrVisibility entry in visibilities)
                {
                    ConditionsData cData = new ConditionsData();
                    cData.Attribute = entry.Attribute;
                    cData.DefaultType = entry.DefaultDatatype;
                    cData.DefaultValue = entry.DefaultValue;
                    cData.MsgNum = 0;
                    cData.ShowDataType = 0;
                    // Without a name entry the attribute keeps message number 0 and data type 0,
                    // and its label is built from message number 0 with the attribute text as the
                    // default.
                    IConditionsAttrName name = ConditionsAttrNameData.Get(entry.Attribute);
                    if (name != null)
                    {
                        cData.MsgNum = name.MsgNum;
                        cData.ShowDataType = name.Datatype;
                    }
                    attributeEntry = new DataListElement()
                    {
                        Key = entry.Attribute,
                        Name = Translate(cData.MsgNum, cData.Attribute),
                        Data = cData
                    };
                    attributeLE.Add(attributeEntry);
                    // A case-sensitive match on the stored LeftValue selects this entry, so
                    // LeftValue "A" selects the entry keyed "A" but not "a".
                    if (string.Compare(_principleDeclaration.LeftValue, entry.Attribute) == 0)
                    {
                        SelectedAttribute = attributeEntry;
                    }
                    // The list is re-sorted by translated name after each entry, so the final list
                    // holds every visible attribute in name order.
                    AttributeList = attributeLE.OrderBy(e => e.Name).ToList();
                }
            }
        }
        #endregion

        /// <summary>
        /// Rows without an attribute or without an identifier are not written; since the collection
        /// deleted all rows first, such rows are dropped on save. Any exception is passed on to
        /// the caller.
        /// </summary>
        public void Save()
        {
            try
            {
                if (!string.IsNullOrEmpty(_principleDeclaration.LeftValue) && !string.IsNullOrEmpty(_principleDeclaration.Identifier))
                {
                    _principleDeclaration.Insert();
                }
                this.AttrChanged = false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike Save, only the attribute is required. The record is renamed to the new
        /// declaration name before inserting, and exceptions go to the caller.
        /// </summary>
        public void SaveAs(string name)
        {
            try
            {
                if (!string.IsNullOrEmpty(_principleDeclaration.LeftValue))
                {
                    _principleDeclaration.Name = name;
                    _principleDeclaration.Insert();
                }
                this.AttrChanged = false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Ignores the base implementation and reports only the attribute flag.
        /// </summary>
        protected override bool GetDataChanged()
        {
            return _attrChanged;
        }

        #region IContextMenuHandler
        private IEnumerable<object> _contextMenu;

        /// <summary>
        /// Built on the first request and cached, so later calls return the same add-row and
        /// remove-row items whatever sender they pass.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                var tableManagementMenu = new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender);
                var decisionManagementMenu = new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender);
                _contextMenu = tableManagementMenu.Concat(decisionManagementMenu);
            }
            return _contextMenu;
        }

        #region IGridViewAddNewRowViewModel
        private RelayCommand _addNewRowCommand;
        public event EventHandler OnAddNewRow;
        public RelayCommand AddNewRowCommand
        {
            // Created on first access and reused afterwards.
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)); }
        }

        private void AddNewRowCommandMethod(object param)
        {
            // Does nothing when no handler is attached; the parent collection attaches one that
            // appends a new row.
            if (OnAddNewRow != null) OnAddNewRow(this, EventArgs.Empty);
        }
        #endregion IGridViewAddNewRowViewModel
        #region IGridViewRemoveRowViewModel
        private RelayCommand _removeRowCommand;
        public event EventHandler OnRemoveRow;
        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod)); }
        }

        private void RemoveRowCommandMethod(object param)
        {
            // The parent collection's handler removes this row from its list.
            if (OnRemoveRow != null) OnRemoveRow(this, EventArgs.Empty);
        }
        #endregion IGridViewRemoveRowViewModel
        #endregion
    }
}

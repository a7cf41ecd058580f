/*
 * Shows one dimensioning object as a grid row with two editable cells: a combo box for its
 * DimPoints value and an editable favorites combo box for its filter condition. The generic
 * get/set overrides check that they receive a FIELD_ID and an IDimObject, then pass the call to
 * private per-field helpers. Both the string properties and the control callbacks use those
 * helpers, so every edit takes the same lookup path. DimPoints is stored as a list element's Index
 * and shown as its Name. The row also offers a cached context menu, add/remove row events,
 * copy/paste and database inserts.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data.Model.Dimensioning;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DimObjectItemPropertyGridViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel,
        IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region Field Types
        /// <summary>
        /// Keys passed as the generic type argument to the get/set overrides; any other key type
        /// makes them throw NotSupportedException.
        /// </summary>
        public enum FIELD_ID
        {
            DIMPOINTS,
            FILTERCONDITION
        }
        #endregion
        #region protected/private Attributes

        private IDimObject _dimObject;

        /// <summary>
        /// Optional source for the DimPoints choices; when null, CreateControls falls back to a
        /// sorted enum list.
        /// </summary>
        private Func<ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>> _dimPointsListFn;

        /// <summary>
        /// Built on the first GetMenuItems call and reused afterwards.
        /// </summary>
        private IEnumerable<object> _contextMenu;

        private RelayCommand _addNewRowCommand;

        private RelayCommand _removeRowCommand;

        #endregion
        #region public propertys
        /// <summary>
        /// the IDimObject for this ViewModel
        /// </summary>
        public IDimObject DimObject
        {
            get { return _dimObject; }
            set { _dimObject = value; }
        }

        /// <summary>
        /// set chain's id for the Dimptimization Object
        /// </summary>
        /// <param name="value"> chain's id </param>
        public void SetChainId(int value)
        {
            // A row without a model object ignores the call.
            if (_dimObject != null)
            {
                _dimObject.Chain_Id = value;
            }
        }

        /// <summary>
        /// Prop/Get the ComboBox for the DimPoints 
        /// </summary>
        public GridComboBoxPropertyViewModel DimPointsControl { get; set; }

        /// <summary>
        /// Prop/Get the EditableComboBox for the FilterCondition
        /// </summary>
        public GridFavoriteEditableComboBoxPropertyViewModel FilterConditionControl { get; set; }

        /// <summary>
        /// checks if the given DimPoints are equal to the DimPoints of the DimObject
        /// </summary>
        /// <param name="dimPoints"> DimPoints </param>
        /// <returns> true if its equal </returns>
        public bool DimPointsEquals(int dimPoints)
        {
            var res = false;
            if (DimObject != null)
            {
                // object.Equals on the boxed values, so both type and value must match; false when
                // there is no model object.
                res = Equals(DimObject.DimPoints, dimPoints);
            }
            return res;
        }

        /// <summary>
        /// this method will refresh the DimPoints ItemsSource
        /// </summary>
        public void RefreshDimPointsList()
        {
            if (DimPointsControl != null)
            {
                DimPointsControl.RefreshItems();
            }
        }

        /// <summary>
        /// Prop/Get the number of the DimObject
        /// </summary>
        public int Nr
        {
            get
            {
                // Shown numbering is one-based: a model Nr of 0 displays as 1, and a row without a
                // model object shows -1.
                return _dimObject?.Nr + 1 ?? -1;
            }
        }

        /// <summary>
        /// Refresh the Property in the SheetGrid
        /// </summary>
        public void RefreshNr()
        {
            // Nr is computed, so the grid only shows a new number after this notification.
            OnPropertyChanged(() => Nr);
        }

        /// <summary>
        /// Prop/Get the Text for the DimPoints
        /// </summary>
        public string DimPoints
        {
            // Returns the Name of the list entry whose Index matches the stored value, or an empty
            // string if none matches.
            get { return GetStringValue(_dimObject, FIELD_ID.DIMPOINTS); }
            // The text is matched against entry names; a DimPoints text that matches no entry is
            // ignored.
            set { SetStringValue(_dimObject, FIELD_ID.DIMPOINTS, value); }
        }

        /// <summary>
        /// Prop/Get the Text for the FilterCondition
        /// </summary>
        public string FilterCondition
        {
            get { return GetStringValue(_dimObject, FIELD_ID.FILTERCONDITION); }
            set { SetStringValue(_dimObject, FIELD_ID.FILTERCONDITION, value); }
        }
        #endregion

        #region Constructor
        public DimObjectItemPropertyGridViewModel(IDimObject dimObject, Func<ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>> dimPointsListFn = null)
        {
            _dimObject = dimObject;
            _dimPointsListFn = dimPointsListFn;

            // Fills _messageBroker if a broker is registered; otherwise it stays unset and the
            // filter button's navigation is skipped.
            ServiceLocator.TryResolve(out _messageBroker);

            // Must come after the fields are set, because the controls bind to _dimObject and the
            // DimPoints getter reads DimPointsControl.Items.
            CreateControls();
        }

        #endregion

        #region Methodes
        /// <summary>
        /// Creates the ComboBox and Editable Combobox
        /// </summary>
        private void CreateControls()
        {
            // Both branches use the same getter and setter lambdas; only the item source differs
            // between the fixed sorted enum list and the supplied function.
            DimPointsControl = _dimPointsListFn == null ? PropertyGridHelperClass.GetGridComboBoxProperty(_dimObject, ImosEnumHelper.GetSortedEnumList(WPFFramework.Services.EnumListType.KALKULATIONSGRUPPEN), (modelObject) => { return GetComboBoxValue(modelObject, FIELD_ID.DIMPOINTS); }, (modelObject, newValue) => { SetComboBoxValue(modelObject, FIELD_ID.DIMPOINTS, newValue); })
                                                              : PropertyGridHelperClass.GetGridComboBoxProperty(_dimObject, _dimPointsListFn, (modelObject) => { return GetComboBoxValue(modelObject, FIELD_ID.DIMPOINTS); }, (modelObject, newValue) => { SetComboBoxValue(modelObject, FIELD_ID.DIMPOINTS, newValue); });
            DimPointsControl.SetUniqueId(FIELD_ID.DIMPOINTS, _dimObject);

            // Typed text goes through SetStringValue, so it is first matched against the favorites
            // and kept as free text only if no entry matches; the length callback supplies the
            // database column size.
            FilterConditionControl = PropertyGridHelperClass.GetGridFavoriteEditableComboBoxProperty(_dimObject, EnumShare.FavoriteListType.FILTERCONDITION,
                modelObject => GetComboBoxValue(modelObject, FIELD_ID.FILTERCONDITION) as string,
                (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.FILTERCONDITION, newValue), 
                modelObject => GetStringLength(modelObject, FIELD_ID.FILTERCONDITION));
            FilterConditionControl.ImosData = _dimObject;
            FilterConditionControl.SetUniqueId(FIELD_ID.FILTERCONDITION, _dimObject);
            FilterConditionControl.OnButtonClick += DimObjectItem_OnButtonClick;
        }

        private void DimObjectItem_OnButtonClick(object sender, EventArgs e)
        {
            var favoritePropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            // Maps the control's favorite type to a navigation type; navigation happens only when
            // this mapping yields a value.
            var type = HistoryTranslation.GetRight(favoritePropertyViewModel.FavoriteType);

            if (favoritePropertyViewModel != null && type.HasValue && _messageBroker != null)
            {
                var itemContent = string.Empty;
                if (!string.IsNullOrEmpty(favoritePropertyViewModel.Value))
                {
                    itemContent = favoritePropertyViewModel.Value;

                    // A leading '#' is dropped before navigation, e.g. "#ABC" is sent as "ABC"; an
                    // empty value sends an empty string.
                    if (itemContent[0] == '#')
                    {
                        itemContent = itemContent.Substring(1);
                    }
                }

                var msg = new NavigateItemMessage
                {
                    HistoryTreeCallbackHandler = favoritePropertyViewModel,
                    CurrentType = type.Value,
                    FieldId = favoritePropertyViewModel.FieldId,
                    FolderItem = itemContent
                };
                // NewOne is set together with the current value and field id before the message
                // goes to the broker.
                msg.NewOne = true;
                _messageBroker.TryReceive<INavigateItemMessage>(msg);
                return;
            }
        }

        /// <summary>
        /// Get the Text for the DimObject
        /// </summary>
        /// <param name="dimObject"> the DimObject </param>
        /// <param name="type"> the Type ( DimPoints or FilterCondition)</param>
        /// <returns> the Value Text from the TextBox</returns>
        protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {
            // Uses the key and model types to choose the typed helper below, and throws for
            // anything else.
            if (!(type is FIELD_ID fieldId) || !(fields is IDimObject))
            {
                throw new NotSupportedException();
            }
            return GetStringValue((IDimObject)fields, fieldId);
        }

        private string GetStringValue(IDimObject dimObject, FIELD_ID type)
        {
            var returnValue = string.Empty;
            if (dimObject != null)
            {
                switch (type)
                {
                    case FIELD_ID.DIMPOINTS:
                        // Resolves the display text through the combo box items, so the text
                        // depends on the list the control was created with.
                        var dimPoints = this.DimPointsControl.Items;
                        if (dimPoints != null)
                        {
                            var comboBoxValue = GetComboBoxValue(dimObject, type);
                            var foundItem = dimPoints.FirstOrDefault(item => Equals(item.Index, comboBoxValue));
                            if (foundItem != null)
                            {
                                returnValue = foundItem.Name;
                            }
                        }
                        break;
                    case FIELD_ID.FILTERCONDITION:
                        returnValue = dimObject.FilterCondition;
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// returns the FieldInfo length of the ColumnSize
        /// </summary>
        protected override int GetStringLength<T>(imos.Data.IimosData fields, T type)
        {
            // Same type check as the other overrides, then delegates to the typed helper.
            if (!(type is FIELD_ID fieldId) || !(fields is IDimObject))
            {
                throw new NotSupportedException();
            }
            return GetStringLength((IDimObject)fields, fieldId);
        }

        private int GetStringLength(IDimObject dimObject, FIELD_ID type)
        {
            int stringLength;
            // Only the filter condition has a length limit, taken from the column size of the
            // FILTERCONDITION field; any other key is logged as an error and returns 0.
            if (type == FIELD_ID.FILTERCONDITION)
            {
                stringLength = dimObject.GetFieldInfo("FILTERCONDITION").ColumnSize;
            } 
            else
            {
                imosLogging.Log(CoderE.CodeDbRead, SeverityE.Error, $"DimObjectItemPropertyGridViewModel.GetStringLength(IDimObject, FIELD_ID): type {type} not implemented, res == 0");
                stringLength = 0;
            }
            return stringLength;
        }

        /// <summary>
        /// Get the Value of the Index
        /// </summary>
        /// /// <param name="dimObject"> the DimObject </param>
        /// <param name="type"> the Type ( DimPoints or FilterCondition)</param>
        /// <returns> the Value from the Index of the ComboBox</returns>
        protected override object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
        {
            if (!(type is FIELD_ID fieldId) || !(fields is IDimObject))
            {
                throw new NotSupportedException();
            }
            return GetComboBoxValue((IDimObject)fields, fieldId);
        }

        /// <summary>
        /// Returns the raw stored value, the DimPoints index or the filter text, or null when there
        /// is no model object.
        /// </summary>
        private object GetComboBoxValue(IDimObject dimObject, FIELD_ID type)
        {
            object returnValue = null;
            if (dimObject != null)
            {
                switch (type)
                {
                    case FIELD_ID.DIMPOINTS:
                        returnValue = dimObject.DimPoints;
                        break;
                    case FIELD_ID.FILTERCONDITION:
                        returnValue = dimObject.FilterCondition;
                        break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Set the Value for the Text
        /// </summary>
        /// /// <param name="dimObject"> the DimObject </param>
        /// <param name="type"> the Type ( DimPoints or FilterCondition)</param>
        /// <param name="newValue"> the new Value for the TextBox </param>
        protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {
            if (!(type is FIELD_ID fieldId) || !(fields is IDimObject))
            {
                throw new NotSupportedException();
            }
            // A null text is ignored, so clearing to null never reaches the model.
            if (newValue != null && fields is IDimObject)
            {
                SetStringValue((IDimObject)fields, fieldId, newValue);
            }
        }

        private void SetStringValue(IDimObject dimObject, FIELD_ID type, string newValue)
        {
            // Also rejects values cast past the last defined key.
            if (dimObject != null && type <= FIELD_ID.FILTERCONDITION)
            {
                IEnumerable<imos.Data.Model.Basisdaten.DataListElement> comboBoxLists = null;
                switch (type)
                {
                    case FIELD_ID.DIMPOINTS:
                        comboBoxLists = DimPointsControl.Items;
                        break;
                    case FIELD_ID.FILTERCONDITION:
                        comboBoxLists = FilterConditionControl.Items;
                        break;
                }
                // A text that equals an entry's Name is stored through that entry. For example,
                // choosing a favorite's name stores the favorite's Key, not the name.
                var foundItem = comboBoxLists?.FirstOrDefault(item => item.Name.EqualsOrBothNull(newValue));
                if (foundItem != null)
                {
                    SetComboBoxValue(dimObject, type, foundItem);
                }
                else
                {
                    // Unmatched text is kept as free text only for the filter condition.
                    if (type == FIELD_ID.FILTERCONDITION)
                    {
                        dimObject.FilterCondition = newValue;
                        OnPropertyChanged(() => FilterCondition);
                        DataChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Set the Value for the ComboBox Index
        /// </summary>
        /// /// <param name="dimObject"> the DimObject </param>
        /// /// <param name="type"> the Type ( DimPoints or FilterCondition)</param>
        /// <param name="newValue"> the new Value for the ComboBoxIndex </param>
        protected override void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            if (!(type is FIELD_ID fieldId) || !(fields is IDimObject))
            {
                throw new NotSupportedException();
            }
            // A null selection is ignored.
            if (newValue != null && fields is IDimObject)
            {
                SetComboBoxValue((IDimObject)fields, fieldId, newValue);
            }
        }

        private void SetComboBoxValue(IDimObject dimObject, FIELD_ID type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            if (dimObject != null)
            {
                switch (type)
                {
                    case FIELD_ID.DIMPOINTS:
                        // DimPoints stores the element's Index while FilterCondition stores its
                        // Key; each case raises the matching display property and marks the row
                        // changed.
                        dimObject.DimPoints = newValue.Index;
                        OnPropertyChanged(() => DimPoints);
                        DataChanged = true;
                        break;
                    case FIELD_ID.FILTERCONDITION:
                        dimObject.FilterCondition = newValue.Key;
                        OnPropertyChanged(() => FilterCondition);
                        DataChanged = true;
                        break;
                }
            }
        }

        public override void SetChange(bool value)
        {
            DataChanged = value;
        }

        /// <summary>
        /// Inserts the DimObject if its id is 0, otherwise inserts it with its id
        /// </summary>
        public void IdentityInsert()
        {
            if (_dimObject != null)
            {
                // An id of 0 means the database assigns a new id; any other id is written as it
                // is. Either way the row is marked unchanged afterwards.
                if (_dimObject.Id == 0)
                {
                    _dimObject.Insert();
                }
                else
                {
                    _dimObject.IdentityInsert();
                }
                this.DataChanged = false;
            }
        }
        /// <summary>
        /// inserts the data into the database
        /// </summary>
        /// <param name="chain_id"> the Id for the chain</param>
        public void Insert(int chain_id)
        {
            if (_dimObject != null)
            {
                // The chain id is set before the insert so the row is saved under that chain.
                _dimObject.Chain_Id = chain_id;
                _dimObject.Insert();

                this.DataChanged = false;
            }
        }

        public override object GetCopyPasteValue()
        {
            // Captures the values of both controls, in DimPoints and then FilterCondition order,
            // as a dictionary.
            return CopyPasteFunctionality.GetCopyPasteDictionary(DimPointsControl, FilterConditionControl);
        }

        public override void SetCopyPasteValue(object value)
        {
            var valueDict = value as Dictionary<string, object>;
            // Anything other than a Dictionary<string, object> is logged as an error and leaves
            // the row unchanged.
            if (imosLogging.CheckBool(valueDict != null, CoderE.CodeDbRead, SeverityE.Error, $"DimObjectItemPropertyGridView.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValues(valueDict, DimPointsControl, FilterConditionControl);
            }
        }

        #endregion

        #region IContextMenuHandler
        /// <summary>
        /// Method to build the context menu for this gridview row
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            // The menu is created once, from the first caller's sender, and then reused. It holds
            // the add, copy/paste and remove entries in that order.
            if (_contextMenu == null)
            {
                var tmpContextMenu = new List<object>();
                tmpContextMenu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                tmpContextMenu.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                tmpContextMenu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                this._contextMenu = tmpContextMenu;
            }
            return _contextMenu;
        }
        #endregion IContextMenuHandler


        #region IGridViewRowContextMenu

        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        public RelayCommand AddNewRowCommand => _addNewRowCommand ??
            (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod));


        public event EventHandler OnAddNewRow;


        private void AddNewRowCommandMethod(object param)
        {
            // The row only raises the event; the listener decides where the new row goes.
            this.OnAddNewRow?.Invoke(this, EventArgs.Empty);
        }

        public RelayCommand RemoveRowCommand => _removeRowCommand ??
            (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod));


        public event EventHandler OnRemoveRow;

        private void RemoveRowCommandMethod(object param)
        {
            // The row only raises the event; the listener removes the row.
            this.OnRemoveRow?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}

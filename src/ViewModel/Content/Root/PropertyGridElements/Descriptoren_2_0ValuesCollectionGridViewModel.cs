/*
 * Builds the editable list of condition rows for one descriptor name and keeps it ordered and
 * numbered. Stored values for that name are loaded once; the last one, if it has condition id 0 or
 * -1, is held back as the default, and every other value becomes a row with its own filtered
 * condition comparisons and operations. Rows raise move, add, remove, duplicate and
 * interactive-change events back to this class, which edits the collection; each collection change
 * renumbers NodeNum and marks the grid changed. The linear division control shows the selected
 * row's Lindiv formula and pushes its length to SampDimAble. Save, save-as, delete and change
 * flags are passed on to each row.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Conditions;
using imos.Data.Model.Descriptor;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Mem;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using imosLibrary.imos.Translation.Constraints;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements 
{
    public class Descriptoren_2_0ValuesCollectionGridViewModel : BasePropertyGridViewModel, IGridExpandedStateRows
    {
        #region members
        /// <summary>
        /// Resolved from the service locator on first read of EnumLocalizer unless a value was set
        /// before.
        /// </summary>
        private imosLibrary.imos.Translation.Constraints.IEnumLocalizer _enumLocalizer;
        private DescriptorValuesData _descriptorValuesData;
        private IConditionPrincipleDataMem _ConditionPrincipleData;
        /// <summary>
        /// Null until InitialDefaultDescriptorValue is first read; then it holds the cached
        /// default, which rows are compared against by reference.
        /// </summary>
        public DescriptorValues _initialDefaultDescriptorValue;
        /// <summary>
        /// Cached query result, so the stored values are read only once per instance, using the
        /// name given to the constructor.
        /// </summary>
        private IEnumerable<DescriptorValues> _initialDescriptorValues;
        private LinearDivisionControlViewModel _interactiveControlTop;
        private string _descriptorName = string.Empty;
        private int _descType;
        private Descriptoren_2_0ValuesItemViewModel _selectedValue;
        private System.Collections.ObjectModel.ObservableCollection<Descriptoren_2_0ValuesItemViewModel> _descriptorValuesCollection = new System.Collections.ObjectModel.ObservableCollection<Descriptoren_2_0ValuesItemViewModel>();
        private bool _enable;
        #endregion

        #region Properties
        public imosLibrary.imos.Translation.Constraints.IEnumLocalizer EnumLocalizer
        {
            get
            {
                // Lazy resolution; a setter call before the first read replaces the resolved
                // service.
                return this._enumLocalizer ?? (this._enumLocalizer = imos.MVVMHelper.ServiceLocator.Resolve<imosLibrary.imos.Translation.Constraints.IEnumLocalizer>());
            }
            set
            {
                this._enumLocalizer = value;
            }
        }


        public DescriptorValuesData DescriptorValuesData
        {
            get
            {
                // Created on first use when none was assigned.
                return this._descriptorValuesData ?? (this._descriptorValuesData = new DescriptorValuesData());
            }
            set
            {
                this._descriptorValuesData = value;
            }
        }

        public IConditionPrincipleDataMem ConditionPrincipleData
        {
            get
            {
                // Assigns and returns in one step, so the created instance is kept for later
                // reads.
                return this._ConditionPrincipleData = this._ConditionPrincipleData ?? new ConditionPrincipleDataMem();
            }
            set
            {
                this._ConditionPrincipleData = value;
            }
        }

        public DescriptorValues InitialDefaultDescriptorValue
        {
            get
            {
                if (_initialDefaultDescriptorValue == null)
                {
                    // Picks the last stored value only if its condition id is 0 or -1. Example:
                    // condition ids 5, 7, 0 give the third value; 5, 0, 7 give none, so a new
                    // default is created. On an empty sequence the predicate never runs and the
                    // result is null.
                    DescriptorValues dv = this.InitialDescriptorValues.FirstOrDefault(v => v == this.InitialDescriptorValues.Last() && (v.ConditionId == 0 || v.ConditionId == -1));
                    if (dv == null)
                    {
                        // No stored default: a blank record from the inherited connection, named
                        // after the descriptor and marked by the "DEFAULT" comment.
                        dv = new DescriptorValues(this._sqlConnect);

                        dv.ReadEmptyFields();

                        dv.Name = this._descriptorName;
                        dv.Comment = "DEFAULT";
                       
                    }

                    // Caching matters: FillPropertyGrid, GetInStatement and RefreshNumber must all
                    // see the same object for the reference checks and numbering.
                    _initialDefaultDescriptorValue = dv;
                }
                return _initialDefaultDescriptorValue;
            }
        }

        public IEnumerable<DescriptorValues> InitialDescriptorValues
        {
            get
            {
                return _initialDescriptorValues ?? (_initialDescriptorValues = this.DescriptorValuesData.GetDescriptorValuesByName(this._descriptorName));
            }
        }

        public LinearDivisionControlViewModel LinearDivisionControlVM
        {
            get
            {
                if (_interactiveControlTop == null)
                {
                    // Built on first access with an empty formula and zero length; the
                    // PropertyChanged subscription forwards every later change.
                    var ldcVM = new LinearDivisionControlViewModel(new imosGenDLLPainterWrapper());
                    ldcVM.ModelLindiv.Formular = "";
                    ldcVM.ModelLindiv.Length = 0;
                    ldcVM.PropertyChanged += ldcVM_PropertyChanged;
                    this._interactiveControlTop = ldcVM;
                }
                return _interactiveControlTop; 
            }

        }


        public ISetSampDimAble SampDimAble { get; set; }
        /// <summary>
        /// Runs on any property change of the control and passes its Length as float, only when
        /// SampDimAble is set.
        /// </summary>
        private void ldcVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (SampDimAble != null) SampDimAble.SetSampDim((float)LinearDivisionControlVM.Length);
        }

        public System.Collections.ObjectModel.ObservableCollection<Descriptoren_2_0ValuesItemViewModel> DescriptorValuesCollection
        {
            get { return _descriptorValuesCollection; }
            set { this._descriptorValuesCollection = value; }
        }

        public int DescType
        {
            get { return _descType; }
            set
            {
                // A different type clears all rows; the clear raises CollectionChanged, so
                // numbering runs and the grid is marked changed. The same value keeps the rows.
                if (_descType != value) DescriptorValuesCollection.Clear();
                _descType = value;
                // HeaderLindiv is derived from DescType, so it is refreshed on every set.
                OnPropertyChanged(() => HeaderLindiv);
            }
        }
        public string HeaderLindiv
        {
            get
            {
                // Casts the integer type to the descriptor type enum and returns its localized
                // name, with an empty fallback.
                return EnumLocalizer.Translate<WPFFramework.Constraints.DescriptorTypeE>((WPFFramework.Constraints.DescriptorTypeE)DescType, string.Empty);
            }
        }
        public Descriptoren_2_0ValuesItemViewModel SelectedValue 
        {
            get
            {
                return _selectedValue;
            }
            set
            {
                // The formula is updated only when SetProperty reports a new selection; clearing
                // the selection empties the control's formula.
                if (SetProperty(ref _selectedValue, value, () => SelectedValue))
                {
                    LinearDivisionControlVM.Formular = _selectedValue == null ? "" : _selectedValue.Lindiv;
                }
            }
        }
        #endregion

        #region Constructor
        public Descriptoren_2_0ValuesCollectionGridViewModel(string descriptorName, int descType)
        {
            this._descriptorName = descriptorName;
            this._descType = descType;
            // Rows are filled before the CollectionChanged handler is attached, so the initial
            // load neither renumbers nor marks the grid changed.
            FillPropertyGrid(this._descriptorName);

            this._enable = true;
            _descriptorValuesCollection.CollectionChanged += DescriptorValuesCollectionChanged;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Unhooks each row's move and interactive-change handlers, disposes it and nulls its slot;
        /// RefreshNumber skips null slots while these replacements raise CollectionChanged, then
        /// the list is cleared.
        /// </summary>
        private void DestroyDescriptorValuesCollection()
        {
            if (_descriptorValuesCollection != null)
            {
                for (int i = 0; i < this._descriptorValuesCollection.Count; i++)
                {
                    if (_descriptorValuesCollection[i] != null)
                    {
                        _descriptorValuesCollection[i].OnArrowUpButtonClick -= OnArrowUpButtonClickEvent;
                        _descriptorValuesCollection[i].OnArrowDownButtonClick -= OnArrowDownButtonClickEvent;
                        _descriptorValuesCollection[i].OnChangeInteractiveControl -= OnChangeInteractiveControlEvent;

                        _descriptorValuesCollection[i].Dispose();
                        _descriptorValuesCollection[i] = null;
                    }
                }

                if (_descriptorValuesCollection.Count > 0) this._descriptorValuesCollection.Clear();
            }

        }
        protected override void Deinitialize()
        {
            // Rows are destroyed while the collection handler is still attached, then the handler
            // is detached and the collection dropped, so SetEnabled and AddNewStep skip their work
            // afterwards.
            DestroyDescriptorValuesCollection();

            if (this._descriptorValuesCollection != null)
            {
                this._descriptorValuesCollection.CollectionChanged -= DescriptorValuesCollectionChanged;
                this._descriptorValuesCollection = null;
            }

            if (this._interactiveControlTop != null)
            {
                this._interactiveControlTop.Dispose();
                this._interactiveControlTop = null;
            }
          
            base.Deinitialize();
        }

        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Every add, remove, replace or clear renumbers the rows and sets the changed flag.
        /// </summary>
        private void DescriptorValuesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshNumber();

            DataChanged = true;
        }

        public override void FillPropertyGrid(string name)
        {
            // Old rows are disposed first so reloading does not leave duplicates with live
            // handlers.
            DestroyDescriptorValuesCollection();

            Descriptoren_2_0ValuesItemViewModel descriptorValue = null;

            // One comma list of all row condition ids lets comparisons and operations be loaded
            // with a single query each and then split per row below.
            string InStatement = this.GetInStatement();

            ConditionsComparisonsCollection ccs = new ConditionsComparisonsCollection(this._sqlConnect, InStatement);
            ConditionsOperationsCollection cos = new ConditionsOperationsCollection(this._sqlConnect, InStatement);

            // The direct casts throw InvalidCastException if the returned collections are not of
            // these observable types.
            ObservableCollection<IConditionsComparisons> ccs2 = (ObservableCollection<IConditionsComparisons>)ccs.GetimosDataCollection();
            ObservableCollection<IConditionsOperations> cos2 = (ObservableCollection<IConditionsOperations>)cos.GetimosDataCollection();

            foreach (IDescriptorValues descriptorValues in this.InitialDescriptorValues)
            {
                // The default value is kept out of the visible rows; it only receives the last
                // number in RefreshNumber.
                if (!(descriptorValues == this.InitialDefaultDescriptorValue))
                {

                    // Each row gets its own new collections holding only the entries whose
                    // condition id matches its value.
                    ObservableCollection<IConditionsComparisons> ccs3 = new ObservableCollection<IConditionsComparisons>(ccs2.Where(p => p.ConditionId == descriptorValues.ConditionId));
                    ObservableCollection<IConditionsOperations> cos3 = new ObservableCollection<IConditionsOperations>(cos2.Where(p => p.ConditionId == descriptorValues.ConditionId));

                    descriptorValue = new Descriptoren_2_0ValuesItemViewModel(descriptorValues, this.DescType, ConditionPrincipleData, ccs3, cos3);

                    descriptorValue.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                    descriptorValue.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                    descriptorValue.OnChangeInteractiveControl += OnChangeInteractiveControlEvent;

                    descriptorValue.OnAddNewRow += OnAddNewRowMethod;
                    descriptorValue.OnRemoveRow += OnRemoveRowMethod;
                    descriptorValue.OnDuplicateRow += OnDuplicateRowMethod;

                    // Once the collection handler is attached (any call after the constructor),
                    // each add renumbers the rows and marks the grid changed.
                    _descriptorValuesCollection.Add(descriptorValue);
                }
            }
        }
        /// <summary>
        /// Joins the condition ids of all non-default values with commas. Example: ids 5 and 7 plus
        /// a default give "5,7"; only a default or no values give an empty string; a repeated id
        /// appears twice.
        /// </summary>
        private string GetInStatement()
        {
            string res = string.Empty;
            foreach (IDescriptorValues descriptorValues in this.InitialDescriptorValues)
            {
                if (!(descriptorValues == this.InitialDefaultDescriptorValue))
                {
                    if (!string.IsNullOrEmpty(res)) res += ",";
                    res += descriptorValues.ConditionId.ToString();
                }
            }

            return res;
        }

        private void OnRemoveRowMethod(object sender, System.EventArgs e)
        {
            // A sender that is not a row casts to null and nothing is removed; a real removal
            // renumbers through CollectionChanged.
            _descriptorValuesCollection.Remove(sender as Descriptoren_2_0ValuesItemViewModel);
            OnPropertyChanged(() => DescriptorValuesCollection);
        }

        private void OnAddNewRowMethod(object sender, System.EventArgs e)
        {
            AddNewStep();
        }
        private void OnDuplicateRowMethod(object sender, System.EventArgs e)
        {
            // The copy is inserted right after its source, then receives the source's values
            // through the copy-paste value pair.
            Descriptoren_2_0ValuesItemViewModel sourceViewModel = sender as Descriptoren_2_0ValuesItemViewModel;
            if (sourceViewModel != null)
            {
                Descriptoren_2_0ValuesItemViewModel duplicateViewModel = AddNewStep(sourceViewModel);
                if (duplicateViewModel != null)
                {
                    object sourceValue = sourceViewModel.GetCopyPasteValue();
                    duplicateViewModel.SetCopyPasteValue(sourceValue);
                }
            }

        }

        private void OnChangeInteractiveControlEvent(params InteractiveControlProperty[] changeParams)
        {
            // Shows the selected row's formula when a row reports an interactive change; no selection shows an empty formula.
            this.LinearDivisionControlVM.Formular = this.SelectedValue == null ? "" : this.SelectedValue.Lindiv;
        }

        public void SaveAll()
        {
            // Each row saves itself; afterwards the grid's changed flag is reset.
            foreach (var dirVM in _descriptorValuesCollection)
            {
                dirVM.SaveAll();
            }
            DataChanged = false;
        }

        public void SaveAs(string descriptorName)
        {
            foreach (var dirVM in _descriptorValuesCollection)
            {
                // Every row is saved under the given descriptor name.
                dirVM.SavaAs(descriptorName);
            }

            DataChanged = false;
        }

        internal void DeleteData()
        {
            foreach (var dirVM in _descriptorValuesCollection)
            {
                dirVM.DeleteData();
            }
        }
        /// <summary>
        /// True as soon as one row reports a change; an empty list gives false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool res = false;

            foreach (Descriptoren_2_0ValuesItemViewModel descrVM in this.DescriptorValuesCollection)
            {
                if (descrVM.DataChanged)
                {
                    res = true;
                    break;
                }
            }
            return res;
        }


        public void SetDataChanged(bool changed)
        {
            // Pushes the same flag to every row, for example to clear all after saving.
            foreach (Descriptoren_2_0ValuesItemViewModel descrVM in this.DescriptorValuesCollection)
            {
                descrVM.DataChanged = changed;
            }
        }

        public void RemoveAt(int index)
        {
            // Throws for an index outside the list; a valid removal renumbers and marks the grid
            // changed.
            this._descriptorValuesCollection.RemoveAt(index);
        }




        public void AddNewStep()
        {
            AddNewStep(null);
        }

        /// <summary>
        /// Creates a blank value with condition id 0 and no comparisons or operations, expanded,
        /// and wires all six row events. Its NodeNum starts at count plus one, and RefreshNumber
        /// overwrites it once the add or insert fires CollectionChanged. Returns null when the
        /// collection was already dropped.
        /// </summary>
        private Descriptoren_2_0ValuesItemViewModel AddNewStep(Descriptoren_2_0ValuesItemViewModel insertAfter)
        {
            Descriptoren_2_0ValuesItemViewModel descValuesVM = null;
            if (_descriptorValuesCollection != null)
            {
                // A row not found gives -1 from IndexOf, which is treated like no insert position.
                int insertIndex = insertAfter != null ? _descriptorValuesCollection.IndexOf(insertAfter) : -1;

                DescriptorValues newDescrVal = new DescriptorValues(_sqlConnect);
                newDescrVal.ReadEmptyFields();
                newDescrVal.Name = _descriptorName;
                newDescrVal.NodeNum = _descriptorValuesCollection.Count + 1;
                newDescrVal.ConditionId = 0;

                descValuesVM = new Descriptoren_2_0ValuesItemViewModel(newDescrVal, DescType, ConditionPrincipleData, null, null);
                descValuesVM.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                descValuesVM.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                descValuesVM.OnChangeInteractiveControl += OnChangeInteractiveControlEvent;
                descValuesVM.OnAddNewRow += OnAddNewRowMethod;
                descValuesVM.OnRemoveRow += OnRemoveRowMethod;
                descValuesVM.OnDuplicateRow += OnDuplicateRowMethod;
                descValuesVM.IsExpanded = true;
                // The increment inside the test turns the source index into the slot after it.
                // Example: three rows, source at index 1, insert at 2; source at index 2 gives 3,
                // not below 3, so the row is appended, which is the same place.
                if ((insertIndex >= 0) && ((insertIndex = insertIndex + 1) < _descriptorValuesCollection.Count))
                {
                    _descriptorValuesCollection.Insert(insertIndex, descValuesVM);
                }
                else
                {
                    _descriptorValuesCollection.Add(descValuesVM);
               }
                OnPropertyChanged(() => DescriptorValuesCollection);
            }
            return descValuesVM;
        }

        /// <summary>
        /// Numbers rows from 1 in list order, skipping null slots; after the loop i equals the row
        /// count, so the default gets count plus one and stays last. Example: three rows get 1, 2,
        /// 3 and the default 4.
        /// </summary>
        private void RefreshNumber()
        {
            int i = 0;

            for (i = 0; i < _descriptorValuesCollection.Count; i++)
            {
                int num = i + 1;
                if (_descriptorValuesCollection[i] != null)
                {
                    _descriptorValuesCollection[i].NodeNum = num;
                }
            }
            this.InitialDefaultDescriptorValue.NodeNum = i + 1;

        }

        /// <summary>
        /// Swaps the row with the one above; the first row or a row not in the list does nothing.
        /// </summary>
        private void OnArrowUpButtonClickEvent(object sender, System.EventArgs args)
        {
            Descriptoren_2_0ValuesItemViewModel arrayItem = sender as Descriptoren_2_0ValuesItemViewModel;
            if (arrayItem != null)
            {
                int ind1 = _descriptorValuesCollection.IndexOf(arrayItem);
                if (ind1 > 0)
                {
                    int ind2 = ind1 - 1;

                    Descriptoren_2_0ValuesItemViewModel temp = _descriptorValuesCollection[ind2];
                    // Each slot assignment raises a replace event; between the two the row appears
                    // twice, and the explicit renumber after both assignments leaves the final
                    // order correct.
                    _descriptorValuesCollection[ind1] = temp;
                    _descriptorValuesCollection[ind2] = arrayItem;

                    RefreshNumber();

                    this.DataChanged = true;
                }
            }
        }

        /// <summary>
        /// Swaps the row with the one below; the last row does nothing.
        /// </summary>
        private void OnArrowDownButtonClickEvent(object sender, System.EventArgs args)
        {
            Descriptoren_2_0ValuesItemViewModel arrayItem = sender as Descriptoren_2_0ValuesItemViewModel;
            if (arrayItem != null)
            {
                int ind1 = _descriptorValuesCollection.IndexOf(arrayItem);
                if (ind1 < _descriptorValuesCollection.Count - 1)
                {
                    int ind2 = ind1 + 1;

                    Descriptoren_2_0ValuesItemViewModel temp = _descriptorValuesCollection[ind2];
                    _descriptorValuesCollection[ind1] = temp;
                    _descriptorValuesCollection[ind2] = arrayItem;

                    RefreshNumber();

                    this.DataChanged = true;
                }
            }
        }

        public IList<GridRowItemViewModel> ListProperties()
        {
            // Returns a new list, so callers get a snapshot that later collection edits do not
            // change.
            return new List<GridRowItemViewModel>(this.DescriptorValuesCollection);
        }
        /// <summary>
        /// The setter changes the flag without notifying; SetEnabled is the notifying path.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this._enable;
            }
            set
            {
                _enable = value;
            }
        }

        public void SetEnabled(bool value)
        {
            // After Deinitialize the collection is null and the call has no effect.
            if (_descriptorValuesCollection != null)
            {
                _enable = value;
                OnPropertyChanged(() => Enabled);
            }
        }
        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            // A snapshot copy of the rows in their current order.
            return this.DescriptorValuesCollection.ToList<GridRowItemViewModel>();
        }

        public override bool ExistsRowItems()
        {
            // Reports rows even when the collection is empty.
            return true;
        }
        #endregion
    }
}

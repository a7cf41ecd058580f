/*
 * Manages the editable, ordered list of parameters of one CAM component for a property grid.
 * FillPropertyGrid loads the stored parameters sorted by SequenceNum, wraps each in an item view
 * model and hooks that item's add, remove and move events back into this class. Any change to the
 * collection marks the grid dirty and renumbers SequenceNum from 1, and the arrow moves also
 * refresh the visible Nr and post a rebind message. SaveAs deletes the target component's stored
 * parameters and inserts the current rows under the new name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Collections.ObjectModel;
using imos.Data.Model.PXM;
using imos.Data;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.HelperClassen;
using System.Linq.Expressions;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Carries no data; its type alone tells receivers that the parameter grid must be rebound
    /// after rows were reordered.
    /// </summary>
    public class CAMComponentsParamaterGridRebindMessage : ICAMComponentsParamaterGridRebindMessage
    {
        public CAMComponentsParamaterGridRebindMessage()
        {

        }
    }

    public class CAMComponentsParamaterCollectionGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Backing list that the move handlers use directly; it is the same object that
        /// ParameterCollection returns.
        /// </summary>
        private ObservableCollection<CAMComponentsParamaterItemViewModel> _parameterCollection = new ObservableCollection<CAMComponentsParamaterItemViewModel>();

        #region DataBinding

        public ObservableCollection<CAMComponentsParamaterItemViewModel> ParameterCollection
        {
            get
            {
                return _parameterCollection;
            }
            set
            {
                this.SetProperty(ref _parameterCollection, value, () => ParameterCollection);
            }
        }
        private bool _enabled = true;

        public bool Enabled
        {
            get { return _enabled; }
            set { this.SetProperty(ref _enabled, value, () => Enabled); }
        }

        #endregion

        private string _componentName = string.Empty;

        public CAMComponentsParamaterCollectionGridViewModel(string component)
        {
            // The name is kept because AddNewParameter stamps it on new rows, while
            // FillPropertyGrid loads by the name passed to it.
            _componentName = component;
            FillPropertyGrid(_componentName);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        public override void FillPropertyGrid(string name)
        {
            ObservableCollection<CAMComponentsParamaterItemViewModel> parameterCollection = new ObservableCollection<CAMComponentsParamaterItemViewModel>();

            foreach (var item in new CamDlComponentParameterCollection(_sqlConnect, name).GetimosDataCollection().OrderBy(x => x.SequenceNum).ToList())
            {
                CAMComponentsParamaterItemViewModel viewModeItem = new CAMComponentsParamaterItemViewModel(item);
                viewModeItem.OnAddNewRow += OnAddNewRowMethod;
                viewModeItem.OnRemoveRow += OnRemoveRowMethod;

                viewModeItem.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                viewModeItem.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                // Freshly loaded rows start clean, so GetDataChanged does not report them as
                // edits.
                viewModeItem.DataChanged = false;
                parameterCollection.Add(viewModeItem);
            }
            // Detaching before Clear stops the clearing of the old list from marking the grid
            // dirty and renumbering it; the handler is attached again only to the new list.
            ParameterCollection.CollectionChanged -= ParameterCollection_CollectionChanged;

            ParameterCollection.Clear();
            ParameterCollection = parameterCollection;

            ParameterCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(ParameterCollection_CollectionChanged);
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // A sender that is not an item view model becomes null, and Remove then finds nothing
            // to remove.
            ParameterCollection.Remove(sender as CAMComponentsParamaterItemViewModel);
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewParameter();
        }

        protected override bool GetDataChanged()
        {
            // The base state is checked first; the rows are scanned only if it reports no change,
            // null rows are skipped, and the first dirty row ends the scan.
            bool hasDataChanged = base.GetDataChanged();

            if (!hasDataChanged)
            {
                foreach (var item in ParameterCollection)
                {
                    if (item != null)
                    {
                        if (item.DataChanged)
                        {
                            hasDataChanged = true;
                            break;
                        }
                    }
                }
            }
            return hasDataChanged;
        }

        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            var item = sender as CAMComponentsParamaterItemViewModel;
            if (item != null)
            {
                var index = _parameterCollection.IndexOf(item);
                // The first row cannot move up. Example: moving the item at index 2 swaps it with
                // index 1, and Nr is then rewritten as 1, 2, 3 and so on by position.
                if (index > 0)
                {
                    var indexOfPrev = index - 1;
                    var prev = _parameterCollection[indexOfPrev];
                    // Each indexer assignment raises a Replace event, so
                    // ParameterCollection_CollectionChanged also runs twice and renumbers
                    // SequenceNum.
                    _parameterCollection[index] = prev;
                    _parameterCollection[indexOfPrev] = item;
                    RefreshNumber();
                    if (_messageBroker != null)
                    {
                        _messageBroker.Receive<ICAMComponentsParamaterGridRebindMessage>(new CAMComponentsParamaterGridRebindMessage());
                    }
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            var item = sender as CAMComponentsParamaterItemViewModel;
            if (item != null)
            {
                var index = _parameterCollection.IndexOf(item);
                // The last row cannot move down; with three rows, index 2 fails 2 < 2 and nothing
                // changes.
                if (index < _parameterCollection.Count - 1)
                {
                    var indexOfNext = index + 1;
                    var next = _parameterCollection[indexOfNext];
                    _parameterCollection[index] = next;
                    _parameterCollection[indexOfNext] = item;
                    RefreshNumber();
                    if (_messageBroker != null)
                    {
                        _messageBroker.Receive<ICAMComponentsParamaterGridRebindMessage>(new CAMComponentsParamaterGridRebindMessage());
                    }
                    DataChanged = true;
                }
            }
        }

        private void RefreshNumber()
        {
            // Nr is a one-based display string of the position and is kept apart from SequenceNum,
            // which the collection handler sets.
            for (int i = 0; i < _parameterCollection.Count; i++)
            {
                _parameterCollection[i].Nr = Convert.ToString(i + 1);
            }
        }

        public bool SaveAs(string newName)
        {
            bool result = false;

            CamDlComponentParameterCollection collection = new CamDlComponentParameterCollection(_sqlConnect, newName);
            // Parameters already stored under the target name are deleted first, so the inserted
            // rows replace them.
            collection.DeleteParamater(newName);

            foreach (var item in ParameterCollection)
            {
                if (item != null)
                {
                    if (item.Parameter != null)
                    {
                        // Each row's parameter is moved to the target component and inserted, and
                        // saved rows are marked clean; rows without a parameter are skipped.
                        item.Parameter.Component = newName;
                        item.Parameter.Insert();
                        item.DataChanged = false;
                    }
                }
            }
            return result;
        }

        private void ParameterCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
            int count = 1;
            foreach (var item in ParameterCollection)
            {
                // SequenceNum follows list order starting at 1, so after any add, remove or move
                // the stored order matches the grid.
                item.Parameter.SequenceNum = count++;
            }
        }

        public void AddNewParameter()
        {
            CamDlComponentParameter parameter = new CamDlComponentParameter(_sqlConnect);

            // The new parameter starts from empty fields, belongs to the component this grid was
            // built for, and is numbered after the last row; the Add below then runs the
            // collection handler, which renumbers and marks the grid dirty.
            parameter.ReadEmptyFields();
            parameter.Component = _componentName;
            parameter.SequenceNum = ParameterCollection.Count + 1;

            CAMComponentsParamaterItemViewModel parameterItem = new CAMComponentsParamaterItemViewModel(parameter);

            // Wiring the same handlers as FillPropertyGrid lets the new row add, remove and move
            // itself like loaded rows.
            parameterItem.OnAddNewRow += OnAddNewRowMethod;
            parameterItem.OnRemoveRow += OnRemoveRowMethod;

            parameterItem.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
            parameterItem.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
            ParameterCollection.Add(parameterItem);
        }
    }
}

/*
 * Loads the steps of one named CAM workflow through the SQL connection, wraps each in a step item
 * view model and shows them as grid rows that can be added, removed and moved up or down. Each
 * item raises add, remove, up and down events, and this grid handles them. After construction,
 * every change to the collection renumbers the items by position and sets DataChanged. Saving
 * hands off to each item and then clears DataChanged, while GetDataChanged reports whether any
 * item is dirty. A small translation view model supplies the column captions.
 */
using imos.Data.Model.PXM;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMWorkflowStepCollectionGridViewModel : BasePropertyGridViewModel, IGridExpandedStateRows
    {
        /// <summary>
        /// The workflow name used to load the steps, and written onto each step created by
        /// AddNewStep.
        /// </summary>
        private string _workflowName = string.Empty;

        private ObservableCollection<CAMWorkflowStepItemViewModel> _workflowStepCollection =
            new ObservableCollection<CAMWorkflowStepItemViewModel>();

        private bool _enabled = false;

        public ObservableCollection<CAMWorkflowStepItemViewModel> WorkflowStepCollection
        {
            get { return _workflowStepCollection; }
            set
            {
                _workflowStepCollection = value;
            }
        }


        public CAMWorkflowStepCollectionGridViewModel(string workflowName)
        {
            _workflowName = workflowName;
            _enabled = true;

            // The grid is filled before the CollectionChanged handler is attached, so the initial
            // load neither renumbers the items nor sets DataChanged.
            FillPropertyGrid(_workflowName);

            _workflowStepCollection.CollectionChanged += WorkflowStepCollectionChanged;
        }

        public void SetEnabled(bool value)
        {
            _enabled = value;
            OnPropertyChanged(() => Enabled);
        }

        public bool Enabled
        {
            get { return _enabled; }
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Runs on every add, remove or replace after construction, so positions stay 1-based and
        /// contiguous.
        /// </summary>
        private void WorkflowStepCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshNumber();
            DataChanged = true;
        }


        public override void FillPropertyGrid(string name)
        {
            // Loaded items are appended to the existing collection, and each one gets the same
            // four event handlers that AddNewStep attaches.
            var workflowStepCollection = new ObservableCollection<ICamDlWorkflowStep>(
                LoadWorkflowStepsCollectionSQL(name));

            CAMWorkflowStepItemViewModel workflowStepItemViewModel = null;

            foreach (var workflowStep in workflowStepCollection)
            {
                workflowStepItemViewModel = new CAMWorkflowStepItemViewModel(workflowStep);

                workflowStepItemViewModel.OnAddNewRow += OnAddNewRowMethod;
                workflowStepItemViewModel.OnRemoveRow += OnRemoveRowMethod;

                workflowStepItemViewModel.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                workflowStepItemViewModel.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;

                _workflowStepCollection.Add(workflowStepItemViewModel);
            }
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // If the sender is not a step item, `as` yields null and Remove finds nothing to
            // remove.
            _workflowStepCollection.Remove(sender as CAMWorkflowStepItemViewModel);

            OnPropertyChanged(() => WorkflowStepCollection);
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewStep();
        }

        private IEnumerable<ICamDlWorkflowStep> LoadWorkflowStepsCollectionSQL(string workflowName)
        {
            return new CamDlWorkflowStepCollection(_sqlConnect, workflowName).GetimosDataCollection();
        }
        
        public void SaveAll()
        {
            foreach (var workflowStepItem in _workflowStepCollection)
            {
                workflowStepItem.SaveAll();
            }
            DataChanged = false;
        }

        public void SaveAs(string workflowName)
        {
            foreach (var workflowStepItem in _workflowStepCollection)
            {
                workflowStepItem.SavaAs(workflowName);
            }
            DataChanged = false;
        }

        /// <summary>
        /// Returns true as soon as one step item reports a change; an empty collection gives false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = false;

            foreach (var workflowStep in WorkflowStepCollection)
            {
                if (workflowStep.DataChanged)
                {
                    dataChanged = true;
                    break;
                }
            }

            return dataChanged;
        }

        public void AddNewStep()
        {
            var newCamDlWorkflowStep = new CamDlWorkflowStep(_sqlConnect);
            // The workflow name and step number are assigned after ReadEmptyFields has run.
            newCamDlWorkflowStep.ReadEmptyFields();

            newCamDlWorkflowStep.Workflow = _workflowName;

            var newWorkflowStepItemViewModel = new CAMWorkflowStepItemViewModel(newCamDlWorkflowStep);

            // Count is read before the new item is added, so with three steps the new one gets
            // Step 4; the Add below then raises CollectionChanged, which sets its Number to 4 too.
            newCamDlWorkflowStep.Step = _workflowStepCollection.Count + 1;
            newWorkflowStepItemViewModel.Step = newCamDlWorkflowStep.Step;

            newWorkflowStepItemViewModel.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
            newWorkflowStepItemViewModel.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
            newWorkflowStepItemViewModel.OnAddNewRow += OnAddNewRowMethod;
            newWorkflowStepItemViewModel.OnRemoveRow += OnRemoveRowMethod;
            // The new row opens expanded.
            newWorkflowStepItemViewModel.IsExpanded = true;

            _workflowStepCollection.Add(newWorkflowStepItemViewModel);
            OnPropertyChanged(() => WorkflowStepCollection);
        }

        /// <summary>
        /// Writes 1-based positions onto each item and its position collection; for example, after
        /// the second of three steps is removed, the former third step gets Number 2 and
        /// RefreshStep(2).
        /// </summary>
        private void RefreshNumber()
        {
            for (int i = 0; i < _workflowStepCollection.Count; i++)
            {
                int position = i + 1;

                _workflowStepCollection[i].Number = position;
                _workflowStepCollection[i].WorkflowPositionCollection.RefreshStep(position);
            }
        }

        #region PropertyGridView Interface Methods

        public override List<GridRowItemViewModel> GetTableRowItems()
        {
            // Each step item is returned as a grid row, keeping the collection's order.
            return WorkflowStepCollection.ToList<GridRowItemViewModel>();
        }

        public override bool ExistsRowItems()
        {
            // Always reports that rows exist, even when the workflow has no steps.
            return true;
        }

        private void OnArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            CAMWorkflowStepItemViewModel workflowStepItemViewModel = sender as CAMWorkflowStepItemViewModel;

            if (workflowStepItemViewModel != null)
            {
                int index = _workflowStepCollection.IndexOf(workflowStepItemViewModel);

                // The top row (index 0) cannot move up, so a click on it changes nothing.
                if (index > 0)
                {
                    int aboveIndex = index - 1;
                    var workflowStepItemViewModelToSwitch = _workflowStepCollection[aboveIndex];

                    // Each indexer assignment raises a Replace notification that already renumbers
                    // the items; the explicit RefreshNumber after the swap leaves the final order
                    // numbered.
                    _workflowStepCollection[index] = workflowStepItemViewModelToSwitch;
                    _workflowStepCollection[aboveIndex] = workflowStepItemViewModel;

                    RefreshNumber();

                    // Asks the grid to rebind so the swapped rows appear in their new order; this
                    // is skipped when no broker is set.
                    _messageBroker?.Receive<ICAMWorkflowStepGridRebindMessage>(new CAMWorkflowStepGridRebindMessage());

                    DataChanged = true;
                }
            }
        }

        private void OnArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            CAMWorkflowStepItemViewModel workflowStepItemViewModel = sender as CAMWorkflowStepItemViewModel;

            if (workflowStepItemViewModel != null)
            {
                int index = _workflowStepCollection.IndexOf(workflowStepItemViewModel);

                // The last row cannot move down, so a click on it changes nothing.
                if (index < (_workflowStepCollection.Count - 1))
                {
                    int belowIndex = index + 1;
                    var workflowStepItemViewModelToSwitch = _workflowStepCollection[belowIndex];

                    // The swap mirrors the arrow-up handler, using the row below instead of the
                    // row above.
                    _workflowStepCollection[index] = workflowStepItemViewModelToSwitch;
                    _workflowStepCollection[belowIndex] = workflowStepItemViewModel;
                    
                    RefreshNumber();

                    _messageBroker?.Receive<ICAMWorkflowStepGridRebindMessage>(new CAMWorkflowStepGridRebindMessage());

                    DataChanged = true;
                }
            }
        }
        
        #endregion
    }

    /// <summary>
    /// Supplies the grid's column captions, each looked up by a numeric text key with the given
    /// fallback text.
    /// </summary>
    public class CAMWorkflowStepCollectionGridViewTranslationViewModel : WPFFramework.HelperClassen.ViewModelBaseTranslate
    {
        public string Nr => Translate(6203, "Nr.");
        public string Name => Translate(1219, "Name");
        public string Maschine => Translate(2723, "Maschine");
        public string Aufspannungen => Translate(20034, "Aufspannungen");
        public string Ausgabe => Translate(19663, "Ausgaben");
    }
}

/*
 * Edits the positioning criteria rows of one workflow step and position. The workflow name, step,
 * position and stop type are copied from a workflow-position model, and the rows are loaded for
 * them. Each row's add, remove and move events are wired back to handlers here. Any list change
 * marks the data changed and renumbers the rows. Rows can be added empty, or the whole list can be
 * replaced by the rows of the machine definition after a yes/no prompt. IsLinked writes straight
 * through to the model and switches row editing off, while row data is written only by SaveAll or
 * SaveAs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMWorkflows;
using imos.Data.Model.PXM;
using System.Linq.Expressions;
using imos.MVVMHelper;
using System.Windows;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class CAMWorkflowPositioningCollectionGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Observable, so add, remove, replace and clear all raise CollectionChanged, which the
        /// constructor wires to the change handler.
        /// </summary>
        private ObservableCollection<CAMWorkflowPositioningItemViewModel> _positioningCollection = new ObservableCollection<CAMWorkflowPositioningItemViewModel>();

        /// <summary>
        /// Set from the model in the constructor without the setter, so loading does not mark the
        /// data changed.
        /// </summary>
        private bool _isLinked;
        /// <summary>
        /// Like the other labels, translated on each read from a text id and a German default.
        /// </summary>
        public string InsertPositioningLabel
        {
            get
            {
                return this.Translate(25828, "Positionierunskriterium hinzufügen");
            }
        }

        public string MachinePositioningLabel
        {
            get
            {
                return this.Translate(25827, "Positionierunskriterium aus der Maschinendefinition übernehmen");
            }
        }


        public string IsLinkedLabel
        {
            get
            {
                return this.Translate(25825, "Mit aktuellem Anschlag verknüpfen");
            }
        }

        /// <summary>
        /// The CollectionChanged handler is attached only to the instance created with the field. A
        /// collection assigned here carries no such handler.
        /// </summary>
        public ObservableCollection<CAMWorkflowPositioningItemViewModel> PositioningCollection
        {
            get { return _positioningCollection; }
            set { _positioningCollection = value; }
        }

        private string _machineName = String.Empty;
        /// <summary>
        /// Read by the machine-positioning command; while it is empty, that command does nothing.
        /// </summary>
        public string MachineName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        /// <summary>
        /// Has no field of its own; IsLinked raises its change notice.
        /// </summary>
        public bool PositioningEnabled
        {
            get { return !IsLinked; }
        }

        public bool IsLinked
        {
            get { return _isLinked; }
            set
            {
                // The body runs only when SetProperty reports a real change, so setting the same
                // value again neither marks the data changed nor touches the model.
                if (SetProperty(ref _isLinked, value, () => IsLinked))
                {
                    // set to wfspos model
                    DataChanged = true;
                    if (_workflowPosition != null)
                    {
                        // Written to the model at once, unlike the rows, which are stored only by
                        // SaveAll or SaveAs.
                        _workflowPosition.LinkedPosMachine = value;
                    }

                    // PositioningEnabled is derived from IsLinked, so its binding must be told
                    // separately.
                    OnPropertyChanged(() => PositioningEnabled);
                }
            }
        }

        /// <summary>
        /// Workflow name used to load rows and to stamp new ones. SaveAs does not change it.
        /// </summary>
        private string _workflow = String.Empty;
        private string _stopType = string.Empty;

        public string StopType
        {
            get { return _stopType; }
            set { _stopType = value; }
        }


        /// <summary>
        /// Step and position are used as keys when loading rows and when creating new ones.
        /// </summary>
        private int _step;
        private int _position;

        /// <summary>
        /// Changes only the cached value; existing rows keep their old position unless
        /// RefreshPosition is used.
        /// </summary>
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }


        private ICamDlWorkflowPosition _workflowPosition;

        /// <summary>
        /// Workflow, step, position and stop type are copied once here; later changes to the model
        /// are not seen, while RefreshPosition and RefreshStep update the rows and the cached values.
        /// </summary>
        public CAMWorkflowPositioningCollectionGridViewModel(ICamDlWorkflowPosition workflowPosition)
        {
            _workflowPosition = workflowPosition;

            _workflow = workflowPosition.Workflow;
            _step = workflowPosition.Step;
            _position = workflowPosition.Position;
            _stopType = workflowPosition.StopType;

            _isLinked = workflowPosition.LinkedPosMachine;

            // The argument is ignored. The query uses _workflow, _step and _position, so it must
            // run after they are copied above.
            FillPropertyGrid(null);
            // Attached after the load, so the initial rows neither mark the data changed nor get
            // renumbered.
            _positioningCollection.CollectionChanged += WorkflowPositioningCollectionChanged;
        }

        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        private void WorkflowPositioningCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
            // Runs for each single change, so a machine refill renumbers after every Add, and a
            // swap renumbers after each of its two assignments.
            RefreshNumber();
        }

        /// <summary>
        /// Sets the displayed Number, 1-based from list position: the third row shows "3".
        /// </summary>
        private void RefreshNumber()
        {
            for (int i = 0; i < _positioningCollection.Count; i++)
            {
                _positioningCollection[i].Number = Convert.ToString(i + 1);
            }
        }

        /// <summary>
        /// Moves every row to the given position; the position cached in this object is updated
        /// as well.
        /// </summary>
        public void RefreshPosition(int position)
        {
            _position = position;
            foreach (CAMWorkflowPositioningItemViewModel _workflowPositioningItemViewModel in _positioningCollection)
            {
                _workflowPositioningItemViewModel.PosValues.Position = position;
            }
        }

        /// <summary>
        /// Moves every row to the given step; the step cached in this object is updated as well.
        /// </summary>
        public void RefreshStep(int step)
        {
            _step = step;
            foreach (CAMWorkflowPositioningItemViewModel _workflowPositioningItemViewModel in _positioningCollection)
            {
                _workflowPositioningItemViewModel.PosValues.Step = step;
            }
        }

        /// <summary>
        /// The DataChanged flag set by list changes and IsLinked counts, and so does any changed
        /// row.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();
            if (!dataChanged && PositioningCollection != null)
            {
                foreach (CAMWorkflowPositioningItemViewModel _item in PositioningCollection)
                {
                    if (_item.DataChanged == true)
                    {
                        dataChanged = true;
                        break;
                    }
                }
            }
            return dataChanged;
        }

        # region PropertyGrid

        private System.Collections.Generic.IEnumerable<ICamDlWorkflowPosValues> LoadWorkflowPosValuesCollectionSQL(string workflowName)
        {
            // Rows are selected by the workflow name together with the cached step and position.
            return new CamDlWorkflowPosValuesCollection(_sqlConnect, workflowName, _step, _position).GetimosDataCollection();
        }

        public override void FillPropertyGrid(string workflowName)
        {
            // The wrapped collection is only iterated and is not kept.
            var _collection = new ObservableCollection<imos.Data.Model.PXM.ICamDlWorkflowPosValues>(LoadWorkflowPosValuesCollectionSQL(_workflow));

            CAMWorkflowPositioningItemViewModel _item = null;
            foreach (imos.Data.Model.PXM.ICamDlWorkflowPosValues _dlWorkflowPosValues in _collection)
            {
                _item = new CAMWorkflowPositioningItemViewModel(_dlWorkflowPosValues);

                _item.OnAddNewRow += OnAddNewRowMethod;
                _item.OnRemoveRow += OnRemoveRowMethod;
                _item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                _item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                _positioningCollection.Add(_item);
            }
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            // Unlike the machine program-name list, no explicit renumber is needed; the
            // CollectionChanged handler marks the data changed and renumbers.
            PositioningCollection.Remove(sender as CAMWorkflowPositioningItemViewModel);
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            // The command method ignores its parameter, so null is enough.
            AddNewPositioningButtonClickMethod(null);
        }

        /// <summary>
        /// Each row writes itself. No stored rows are deleted first here, and only this object's
        /// flag is reset afterwards.
        /// </summary>
        public void SaveAll()
        {
            foreach (CAMWorkflowPositioningItemViewModel _workflowPositioningItemViewModel in _positioningCollection)
            {
                _workflowPositioningItemViewModel.SaveAll();
            }

            DataChanged = false;
        }

        /// <summary>
        /// Rows are written under the given workflow name. _workflow keeps its value.
        /// </summary>
        public void SaveAs(string workflowName)
        {
            foreach (CAMWorkflowPositioningItemViewModel _workflowPositioningItemViewModel in _positioningCollection)
            {
                _workflowPositioningItemViewModel.SaveAs(workflowName);
            }

            DataChanged = false;
        }

        /// <summary>
        /// Created lazily on first read and registered in Commands only once.
        /// </summary>
        private RelayCommand _addNewPositioningButtonClick;
        public RelayCommand AddNewPositioningButtonClick
        {
            get
            {
                if (_addNewPositioningButtonClick == null)
                {
                    _addNewPositioningButtonClick = new RelayCommand(AddNewPositioningButtonClickMethod);
                    Commands.Add(_addNewPositioningButtonClick);
                }
                return _addNewPositioningButtonClick;
            }
        }

        private void AddNewPositioningButtonClickMethod(object param)
        {
            CamDlWorkflowPosValues _workflowPositionValues = new CamDlWorkflowPosValues(_sqlConnect);
            _workflowPositionValues.ReadEmptyFields();

            _workflowPositionValues.Workflow = _workflow;
            _workflowPositionValues.Step = _step;
            _workflowPositionValues.Position = _position;
            // One past the current count: with two rows, the new one gets 3.
            _workflowPositionValues.SequenceNum = _positioningCollection.Count + 1;

            CAMWorkflowPositioningItemViewModel item = new CAMWorkflowPositioningItemViewModel(_workflowPositionValues);

            item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
            item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;

            item.OnAddNewRow += OnAddNewRowMethod;
            item.OnRemoveRow += OnRemoveRowMethod;
            _positioningCollection.Add(item);

            OnPropertyChanged(() => PositioningCollection);
        }

        private RelayCommand _addMachinePositioningButtonClick;
        public RelayCommand AddMachinePositioningButtonClick
        {
            get
            {
                if (_addMachinePositioningButtonClick == null)
                {
                    _addMachinePositioningButtonClick = new RelayCommand(AddMachinePositioningButtonClickMethod);
                    Commands.Add(_addMachinePositioningButtonClick);
                }
                return _addMachinePositioningButtonClick;
            }
        }

        /// <summary>
        /// Replaces the list in memory with the machine's positioning rows for the given machine
        /// and the cached stop type. Stored workflow rows change only when a save method runs
        /// later. Clear raises a reset, so the data is marked changed even if the machine has no
        /// rows.
        /// </summary>
        public void FillCollectionFromMachinePosValuesCollection(string machineName)
        {
            foreach (CAMWorkflowPositioningItemViewModel _workflowPositioningItemViewModel in _positioningCollection)
            {
                if (_workflowPositioningItemViewModel != null)
                {
                    // Only the arrow handlers are detached before the rows are dropped.
                    _workflowPositioningItemViewModel.OnArrowUpButtonClick -= ArrowUpButtonClickEvent;
                    _workflowPositioningItemViewModel.OnArrowDownButtonClick -= ArrowDownButtonClickEvent;
                }
            }

            _positioningCollection.Clear();
            var _machinePositionValuesCollection = new CamDlMachinePosValuesCollection(_sqlConnect, machineName, 0, _stopType);
            IEnumerable<ICamDlMachinePosValues> _machinePositionValues = _machinePositionValuesCollection.GetimosDataCollection();

            foreach (ICamDlMachinePosValues machinePosItem in _machinePositionValues)
            {
                CamDlWorkflowPosValues _workflowPositionValues = new CamDlWorkflowPosValues(_sqlConnect);
                _workflowPositionValues.ReadEmptyFields();
                _workflowPositionValues.Workflow = _workflow;
                _workflowPositionValues.Step = _step;
                _workflowPositionValues.Position = _position;
                // The sequence number comes from the machine row. The displayed Number is still
                // set from list position by the renumber after each Add.
                _workflowPositionValues.SequenceNum = machinePosItem.SequenceNum;
                _workflowPositionValues.Attribute = machinePosItem.Attribute;
                _workflowPositionValues.AttrValue = machinePosItem.AttrValue;

                CAMWorkflowPositioningItemViewModel item = new CAMWorkflowPositioningItemViewModel(_workflowPositionValues);
                item.OnAddNewRow += OnAddNewRowMethod;
                item.OnRemoveRow += OnRemoveRowMethod;
                item.OnArrowUpButtonClick += ArrowUpButtonClickEvent;
                item.OnArrowDownButtonClick += ArrowDownButtonClickEvent;
                _positioningCollection.Add(item);
            }

            OnPropertyChanged(() => PositioningCollection);
        }

        private void AddMachinePositioningButtonClickMethod(object param)
        {
            // With no machine name there is no prompt and nothing changes.
            if (!String.IsNullOrEmpty(MachineName))
            {
                // The translated text is a format string whose {0} receives the machine name.
                string _question = String.Format(this.Translate(25829, "Sollen die Positionierunskriterien aus der Maschinendefinition \"{0}\" übernommen werden?"), _machineName);
                var _msgBox = new MessageBoxHelper(this.Translate(25830, "Positionierunskriterium"), _question, MessageBoxImage.Question, null);

                // Only a Yes answer replaces the rows; any other answer leaves the list untouched.
                if (_msgBox.ShowYesNoBox() == MessageBoxResult.Yes)
                    FillCollectionFromMachinePosValuesCollection(MachineName);
            }
        }


        /// <summary>
        /// Swaps the row with the one above it. The two indexer assignments already raise change
        /// events that renumber and mark the data changed, and the explicit calls below repeat
        /// that.
        /// </summary>
        private void ArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            CAMWorkflowPositioningItemViewModel _item = sender as CAMWorkflowPositioningItemViewModel;
            if (_item != null)
            {
                int _itemIndex = _positioningCollection.IndexOf(_item);
                if (_itemIndex > 0)
                {
                    int _previousItemIndex = _itemIndex - 1;
                    CAMWorkflowPositioningItemViewModel _previousItem = _positioningCollection[_previousItemIndex];
                    _positioningCollection[_itemIndex] = _previousItem;
                    _positioningCollection[_previousItemIndex] = _item;

                    RefreshNumber();
                    // Asks the view to rebind after the swap; skipped when no broker is set.
                    if (_messageBroker != null)
                        _messageBroker.Receive<ICAMWorkflowPositioningGridRebindMessage>(new CAMWorkflowPositioningGridRebindMessage());
                    DataChanged = true;
                }
            }
        }

        private void ArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            CAMWorkflowPositioningItemViewModel _item = sender as CAMWorkflowPositioningItemViewModel;
            if (_item != null)
            {
                int _itemIndex = _positioningCollection.IndexOf(_item);
                // The last row has no successor, so a click on it does nothing.
                if (_itemIndex < _positioningCollection.Count - 1)
                {
                    int _nextItemIndex = _itemIndex + 1;
                    CAMWorkflowPositioningItemViewModel _nextItem = _positioningCollection[_nextItemIndex];
                    _positioningCollection[_itemIndex] = _nextItem;
                    _positioningCollection[_nextItemIndex] = _item;

                    RefreshNumber();
                    if (_messageBroker != null)
                        _messageBroker.Receive<ICAMWorkflowPositioningGridRebindMessage>(new CAMWorkflowPositioningGridRebindMessage());
                    DataChanged = true;
                }
            }
        }
        #endregion PropertyGrid
    }
}

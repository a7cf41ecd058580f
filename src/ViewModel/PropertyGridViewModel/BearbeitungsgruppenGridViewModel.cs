/*
 * Wraps a workflow-step collection view model, built from a workflow name, as a property-grid
 * group: the collection becomes the group's snap-in control and receives nearly every query and
 * command. The constructor sets the label, icon and a New expander button that adds a connector to
 * the collection. Deinitialize disposes and clears the collection, so every forwarding member
 * first checks it for null and otherwise returns false, NONE or null. Saving goes through the
 * collection, then SetChange(false) resets the change flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using System.Linq.Expressions;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class BearbeitungsgruppenGridViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// Owned by this group: created in the constructor, disposed and set to null in
        /// Deinitialize.
        /// </summary>
        private BearbeitungsgruppenStepCollectionGridViewModel _workflowStepCollection;

        public BearbeitungsgruppenGridViewModel(string workflowName) : base()
        {
            Label = Translate(5056, "Bearbeitungen");
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            // The NEW expander button raises OnNewButtonClick, which this handler forwards to the
            // collection.
            OnNewButtonClick += NewButtonClickMethod;

            _workflowStepCollection = new BearbeitungsgruppenStepCollectionGridViewModel(workflowName);
            // Sets the backing field directly, so no enabled state is pushed to the collection and
            // no change notification is raised here.
            _isEnabled = true;
            SnapIn = _workflowStepCollection;
        }
        #region Override-Methoden
        protected override void Deinitialize()
        {
            if (_workflowStepCollection != null)
            {
                _workflowStepCollection.Dispose();
                _workflowStepCollection = null;
                // Cleared together with the collection so the group no longer exposes the disposed
                // snap-in.
                SnapIn = null;
            }
            base.Deinitialize();
        }

        protected override void SetEnabled(bool value)
        {
            // Stores the flag, passes it on to the collection, then raises the Enabled
            // notification.
            _isEnabled = value;
            if (_workflowStepCollection != null)
                _workflowStepCollection.SetEnabled(value);
            base.OnPropertyChanged(() => Enabled);
        }

        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            if (_workflowStepCollection != null)
                _workflowStepCollection.AddNewConnector();
        }

        protected override bool GetDataChanged()
        {
            // Change tracking lives only in the collection; after deinitialization this reports
            // false.
            bool result = false;
            if (_workflowStepCollection != null)
                result = _workflowStepCollection.DataChanged;
            return result;
        }
        #endregion

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_workflowStepCollection != null)
                result = _workflowStepCollection.GetStatus();

            return result;
        }

        public ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase result = null;
            if (_workflowStepCollection != null)
                result = _workflowStepCollection.GetMainDataBaseItem();
            return result;
        }

        public void SaveAll()
        {
            if (_workflowStepCollection != null)
                _workflowStepCollection.SaveAll();

            // Clears the change flags of the collection and of this group once saving is done.
            SetChange(false);
        }

        protected override void SetChange(bool changed)
        {
            if (_workflowStepCollection != null)
                _workflowStepCollection.SetChange(changed);
            // Always false here, whatever changed is; only the collection receives the passed
            // value.
            DataChanged = false;
        }

        public void SaveAs(string workflowName)
        {
            if (_workflowStepCollection != null)
                _workflowStepCollection.SaveAs(workflowName);

            SetChange(false);
        }

        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            // Null, not an empty sequence, when the collection is gone.
            IEnumerable<GridRowItemViewModel> result = null;
            if (_workflowStepCollection != null)
                result = _workflowStepCollection.GetListProperties();
            return result;
        }

        protected override bool GetIsError()
        {
            bool result = false;
            if (_workflowStepCollection != null)
                result = _workflowStepCollection.IsError;
            return result;
        }

        public bool HasWorkflowSteps
        {
            get
            {
                bool result = false;
                if (_workflowStepCollection != null)
                {
                    // For example, a collection with zero steps gives false, as does a missing
                    // collection.
                    result = _workflowStepCollection.CountWorkflowSteps > 0;
                }
                
                return result;
            }
        }

        public IWorkgroup GetFirstOrDefaultWorkgroup()
        {
            IWorkgroup result = null;
            if (_workflowStepCollection != null
                && _workflowStepCollection.WorkflowStepCollection != null)
            {
                // Only the first step's WorkGroup is used; a missing list, an empty list or a null
                // first entry gives null.
                var wsi = _workflowStepCollection.WorkflowStepCollection.FirstOrDefault();
                if (wsi != null)
                    result = wsi.WorkGroup;
            }
            return result;
        }
    }
}

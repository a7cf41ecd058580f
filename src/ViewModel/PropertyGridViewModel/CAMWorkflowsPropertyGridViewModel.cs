using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Page of one CAM workflow: its name and the group of its stations, which hold the positions,
    /// operations, positioning criteria and outputs.
    /// </summary>
    public class CAMWorkflowsPropertyGridViewModel : BasePropertyGridViewModel
    {
        private CamDlWorkflow _workflow;
        private CAMWorkflowStepGridViewModel _stepGroup;

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_workflow == null)
            {
                _workflow = new CamDlWorkflow(_sqlConnect);
                _workflow.ReadEmptyFields();
            }
            return _workflow;
        }

        public override void FillPropertyGrid(string name)
        {
            DestroyProperties();
            _workflow = new CamDlWorkflow(_sqlConnect);
            if (_workflow.Read(name) < 0)
            {
                _workflow.ReadEmptyFields();
                _workflow.Name = name;
            }
            Name = _workflow.Name;

            _stepGroup = new CAMWorkflowStepGridViewModel(_workflow.Name);
            Properties = new ObservableCollection<BasePropertyViewModel> { _stepGroup };
            DataChanged = false;
        }

        protected override bool GetDataChanged()
        {
            return base.GetDataChanged() || (_stepGroup != null && _stepGroup.DataChanged);
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            return ContentBaseItemViewModel.StatusFlags.NONE;
        }

        /// <summary>
        /// The stations write their rows by inserting them, so the stored rows of the workflow are
        /// removed first and the shown ones written again.
        /// </summary>
        public void SaveAll()
        {
            if (_workflow == null || _stepGroup == null)
                return;
            DeleteRows(_workflow.Name);
            _workflow.Insert();
            _stepGroup.SaveAll();
            DataChanged = false;
        }

        /// <summary>
        /// Writes the workflow with its stations as a copy under the new name, which the page shows
        /// from then on; the old workflow stays stored.
        /// </summary>
        public void SaveAs(string newName)
        {
            if (_workflow == null || _stepGroup == null)
                return;
            DeleteRows(newName);
            _workflow.Name = newName;
            _workflow.Insert();
            Name = newName;
            _stepGroup.SaveAs(newName);
            DataChanged = false;
        }

        /// <summary>
        /// Deletes the workflow with its stations, positions, their filter conditions, operations,
        /// positioning criteria and outputs.
        /// </summary>
        public void DeleteAll(string name)
        {
            foreach (ICamDlWorkflowPosition position in new CamDlWorkflowPositionCollection(_sqlConnect).GetimosDataCollection(new WhereTemplate { ID = "WORKFLOW", Value = name }))
            {
                if (position.ConditionId != 0)
                    ConditionsDataFilterViewModel.DeleteAll(_sqlConnect, position.ConditionId);
            }
            DeleteRows(name);
        }

        private void DeleteRows(string name)
        {
            WhereTemplate workflow = new WhereTemplate { ID = "WORKFLOW", Value = name };
            new CamDlWorkflow(_sqlConnect).Delete(new WhereTemplate { ID = "NAME", Value = name });
            new CamDlWorkflowStep(_sqlConnect).Delete(workflow);
            new CamDlWorkflowPosition(_sqlConnect).Delete(workflow);
            new CamDlWorkflowOperation(_sqlConnect).Delete(workflow);
            new CamDlWorkflowPosValues(_sqlConnect).Delete(workflow);
            new CamDlWorkflowOutputAttr(_sqlConnect).Delete(workflow);
        }
    }
}

/*
 * Hosts a conditions filter editor as the snap-in of a property-grid group and stores its
 * conditions in the database under a condition ID. CreateFilter builds the editor for a table and
 * DeleteFilter drops it. SetEnabled and GetDataChanged pass the enabled state and change tracking
 * on to the editor. Save and SaveAs return the ID the conditions were stored under, or 0 when
 * nothing was stored.
 */
using System.Collections.Generic;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using WPFFramework.ViewModel;


namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
    public class ArbeitsplaeneFilterbedingungen : GroupWithUserControlPropertyViewModel
    {
        private ISQLConnect _sqlConnect;
        private ConditionsDataFilterViewModel _dataFilter;
        
        private int _conditionID;
        public int ConditionID
        {
            get { return _conditionID; }
            set { _conditionID = value; }
        }

        public ArbeitsplaeneFilterbedingungen(int conditionID)
        {
            _conditionID = conditionID;
            Label = Translate(19176, "Bedingungen");
            ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
        }

        protected override void SetEnabled(bool value)
        {
            base.SetEnabled(value);

            if (_dataFilter != null)
            {
                _dataFilter.Enabled = value;
            }
        }

        protected override bool GetDataChanged()
        {
            var dataChanged = base.GetDataChanged();

            // The group counts as changed if either the base or the editor reports changes. The
            // editor is asked only when the base reports none.
            if (!dataChanged && _dataFilter != null)
            {
                dataChanged = _dataFilter.DataChanged;
            }

            return dataChanged;
        }

        public void CreateFilter(int imosTable)
        {
            if (_dataFilter != null)
            {
                _dataFilter = null;
            }

            // Each call replaces the previous editor, so any unsaved edits in it are lost.
            _dataFilter = new ConditionsDataFilterViewModel(_sqlConnect, _conditionID, imosTable, true, null as List<string>, null as IConditionPrincipleDataMem);
            _dataFilter.NewButtonLabel = Translate(19177, "Bedingung hinzufügen");
            SnapIn = _dataFilter;

            // Raising the notification lets the view swap in the new control.
            OnPropertyChanged(() => SnapIn);
        }

        public void DeleteFilter()
        {
            _dataFilter = null;
            SnapIn = null;

            OnPropertyChanged(() => SnapIn);
        }

        public int SaveAs()
        {
            var newConditionId = 0;

            if (_dataFilter != null)
            {
                if (_dataFilter.LogicNodes != null && _dataFilter.LogicNodes.Count > 0)
                {
                    var condition = new Conditions(_sqlConnect);
                    // The new ID is one above the current maximum, so a maximum of 41 gives 42.
                    // SaveAs always takes a fresh ID and leaves rows stored under the old ID
                    // untouched.
                    var conditionId = condition.GetMaxConditionId();
                    conditionId++;

                    _dataFilter.SaveAs(conditionId);
                    _conditionID = conditionId;
                    newConditionId = conditionId;
                }

                // The change flag is cleared even when no nodes were written.
                _dataFilter.IsChanged = false;
            }

            return newConditionId;
        }

        public int Save()
        {
            var newConditionId = 0;

            // Rows under the current ID are deleted first, even when no editor exists. If nothing
            // is written afterwards, the result is 0 but _conditionID keeps the old value.
            if (_conditionID > 0)
            {
                ConditionsDataFilterViewModel.DeleteAll(_sqlConnect, _conditionID);
            }

            if (_dataFilter != null)
            {
                if (_dataFilter.LogicNodes != null && _dataFilter.LogicNodes.Count > 0)
                {
                    // An ID that already exists is reused, and a new one is taken only when none
                    // is set.
                    if (_conditionID == 0)
                    {

                        var condition = new Conditions(_sqlConnect);
                        var conditionId = condition.GetMaxConditionId();
                        conditionId++;
                        
                        _dataFilter.SaveAs(conditionId);
                        _conditionID = conditionId;
                        newConditionId = conditionId;
                    }
                    else
                    {
                        _dataFilter.SaveAs(_conditionID);
                        newConditionId = _conditionID;
                    }
                }

                _dataFilter.IsChanged = false;
            }
            return newConditionId;
        }
    }
}

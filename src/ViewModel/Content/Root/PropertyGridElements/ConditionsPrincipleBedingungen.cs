/*
 * Wraps a condition editor for one condition ID in a property-grid group. The group shows the
 * editor as its snap-in. CreateFilter builds the editor for a table and filter list, and
 * DeleteFilter removes it. Enabled and changed state are passed down to the editor when one
 * exists. Save and SaveAs write its logic nodes to the database under an existing or a newly
 * allocated condition ID, and return that ID or 0.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using System.Collections.Generic;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class ConditionsPrincipleBedingungen : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// Resolved once in the constructor and passed to each editor created afterwards; it stays
        /// null if the service locator cannot supply it.
        /// </summary>
        private ISQLConnect _sqlConnect;

        /// <summary>
        /// Null until CreateFilter runs and again after DeleteFilter, so every member checks it
        /// before use.
        /// </summary>
        private ConditionsDataFilterViewModel _dataFilter;

        private int _conditionID;

        public int ConditionID
        {
            get
            {
                return _conditionID;
            }

            set
            {
                _conditionID = value;
            }
        }

        /// <summary>
        /// A conditionID of 0 means no condition has been stored yet; Save then allocates a new ID.
        /// </summary>
        public ConditionsPrincipleBedingungen(int conditionID)
        {
            _conditionID = conditionID;

            //19176	Bedingungen
            Label = Translate(19176, "Bedingungen");

            ServiceLocator.TryResolve(out _sqlConnect);

            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONDITION_16);
            Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONDITIONS);
        }

        /// <summary>
        /// The editor only follows enable changes made while it exists; a later CreateFilter does
        /// not copy the current state.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            base.SetEnabled(value);
            if (_dataFilter != null)
                _dataFilter.Enabled = value;
        }

        /// <summary>
        /// The group counts as changed if the base reports a change or, failing that, the editor
        /// does.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();

            if (!dataChanged)
                if (_dataFilter != null)
                    dataChanged = _dataFilter.DataChanged;

            return dataChanged;
        }

        protected override void SetChange(bool changed)
        {
            base.SetChange(changed);
            if (_dataFilter != null)
                _dataFilter.IsChanged = changed;
        }

        /// <summary>
        /// Any earlier editor is dropped and replaced, so edits that were not saved in it are lost.
        /// </summary>
        public void CreateFilter(int imosTable, List<string> filterListe)
        {

            if (_dataFilter != null)
            {
                _dataFilter = null;
            }

            _dataFilter = new ConditionsDataFilterViewModel(_sqlConnect, _conditionID, imosTable,true, filterListe, null);

            //19177	Bedingung hinzufügen
            _dataFilter.NewButtonLabel = Translate(19177, "Bedingung hinzufügen");

            // Raising the change notification makes the bound view swap in the new editor.
            SnapIn = _dataFilter;
            OnPropertyChanged(() => SnapIn);
        }

        public void DeleteFilter()
        {
            _dataFilter = null;
            SnapIn = null;
            OnPropertyChanged(() => SnapIn);
        }

        /// <summary>
        /// Always allocates a new ID, even when one already exists; the old rows are left alone.
        /// Returns 0 without writing when there is no editor or it has no logic nodes.
        /// </summary>
        public int SaveAs()
        {
            int conditionID = 0;
            if (_dataFilter != null && _dataFilter.LogicNodes != null && _dataFilter.LogicNodes.Count > 0)
            {
                // The next ID is the current maximum plus one, so a maximum of 41 gives 42.
                int maxConditionID = new Conditions(_sqlConnect).GetMaxConditionId();
                maxConditionID++;
                _dataFilter.SaveAs(maxConditionID);
                _conditionID = maxConditionID;
                _dataFilter.IsChanged = false;

                conditionID = maxConditionID;
            }

            return conditionID;
        }

        /// <summary>
        /// Overwrites the stored condition by deleting its rows first and then writing the editor's
        /// nodes under the same ID.
        /// </summary>
        public int Save()
        {
            int conditionID = 0;

            // The delete runs even when nothing is written afterwards, so an emptied editor clears
            // the stored condition and the method returns 0, while _conditionID keeps its old
            // value.
            if (_conditionID > 0)
            {
                ConditionsDataFilterViewModel.DeleteAll(this._sqlConnect, _conditionID);
            }

            if (_dataFilter != null && _dataFilter.LogicNodes != null && _dataFilter.LogicNodes.Count > 0)
            {
                // A first save takes an ID the same way as SaveAs (maximum plus one) and keeps it
                // for later saves.
                if (_conditionID == 0)
                {
                    int maxConditionID = new Conditions(_sqlConnect).GetMaxConditionId();
                    maxConditionID++;
                    _dataFilter.SaveAs(maxConditionID);
                    _conditionID = maxConditionID;
                    conditionID = maxConditionID;
                }
                else
                {
                    _dataFilter.SaveAs(_conditionID);
                    conditionID = _conditionID;
                }

                _dataFilter.IsChanged = false;
            }

            return conditionID;
        }
    }
}

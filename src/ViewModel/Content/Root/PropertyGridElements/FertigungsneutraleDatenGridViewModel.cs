/*
 * Loads the mapping rows stored for one principle name and one type code, wraps each in a row view
 * model, and keeps the rows' order and Sequence numbers in step as rows are added, removed or
 * moved. The constructor resolves the SQL connection, shows the working-option column only for
 * type 4, and calls FillPropertyGrid. That method picks one of five fill methods by type code.
 * Each fill method loads a name list to offer as choices and builds a new ItemElementList from the
 * query results. Row arrow commands raise events that are handled here to move rows. SaveData and
 * SaveAsData write every row back and clear the change flag.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Connections;
using imos.Data.Model.Organizer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// Grid view model for the rows of one principle; the type code fixed at construction decides
    /// which name list the rows choose from.
    /// </summary>
    public class FertigungsneutraleDatenGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Stays null when the type code matches none of 1 to 5, because no fill method then
        /// creates it; CreateNew, SaveData, SaveAsData and ClearItems check for null before using
        /// it.
        /// </summary>
        public ObservableCollection<FertigungsneutraleDatenGridViewModelItem> ItemElementList { get; set; }
        private string _principle = string.Empty;
        private int _principleType = 0;
        /// <summary>
        /// One name list shared by reference with every row; each row uses it as its function
        /// choices and looks up its stored key in it.
        /// </summary>
        private IEnumerable<DataListElement> _principleList = null;
        private bool _workingVisibility = false;
        private bool _enable = true;

        /// <summary>
        /// iType picks the source of the choice list: 1 material, 2 surface, 3 profile, 4 workgroup
        /// and 5 connector names, as the fill methods below show.
        /// </summary>
        public FertigungsneutraleDatenGridViewModel(string _principlename, int iType)
        {
            // Must run before FillPropertyGrid, since every fill method passes _sqlConnect to the
            // collections it creates.
            imos.MVVMHelper.ServiceLocator.TryResolve(out _sqlConnect);
            _principle = _principlename;
            _principleType = iType;
            if (iType == 4) { WorkingoptionVisibility = true; }
            else { WorkingoptionVisibility = false; }
            // The name argument is not read by FillPropertyGrid; the rows are always selected by
            // _principle.
            FillPropertyGrid(_principle);
        }

        #region Fill functions

        /// <summary>
        /// At most one fill method runs, chosen by _principleType. The change handler is attached
        /// only after the list is filled, so loading rows does not mark them as changed or renumber
        /// them; rows added later through CreateNew do go through the handler.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            if (_principleType == 1)
                FillMaterialPropertyGrid();
            if (_principleType == 2)
                FillSurfacePropertyGrid();
            if (_principleType == 3)
                FillProfilePropertyGrid();
            if (_principleType == 4)
                FillWorkgroupPropertyGrid();
            if (_principleType == 5)
                FillConnectorPropertyGrid();
            if (ItemElementList != null)
                ItemElementList.CollectionChanged += _rowCollection_CollectionChanged;
        }

        /// <summary>
        /// Choice list comes from the material names. The query selects mapping items whose
        /// DATAMAPPINGPRICIPLE equals the principle name AND whose TYPE equals the type code, and
        /// rows keep the order the collection returns them in.
        /// </summary>
        private void FillMaterialPropertyGrid()
        {
            var PartsList = new MaterialCollection(_sqlConnect);
            _principleList = PartsList.GetMaterialNameList();

            ItemElementList = new ObservableCollection<Content.Root.PropertyGridElements.FertigungsneutraleDatenGridViewModelItem>();
            var _cmsDataMappingItemCollection = new CmsDataMappingItemCollection(_sqlConnect);
            // Both conditions must match; the second template is joined with AND.
            var param = new WhereTemplate[] { new WhereTemplate() { ID = "DATAMAPPINGPRICIPLE", Value = _principle, condition = WhereCondition.EQUAL },
                new WhereTemplate() { ID = "TYPE", Value = _principleType, condition = WhereCondition.EQUAL, type = WhereType.AND}};
            
            foreach(ICmsDataMappingItem dataitem in _cmsDataMappingItemCollection.GetimosDataCollection(param))
            {
                // Every row receives the same name list, so all rows offer identical choices.
                var erg = new FertigungsneutraleDatenGridViewModelItem(dataitem, _principleType, _principleList);
                // Subscribing here lets a row's arrow command reach this grid, which owns the list
                // and does the moving.
                erg.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                erg.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                ItemElementList.Add(erg);
            }
        }

        /// <summary>
        /// Same query and row building as the material fill, with surface names as choices.
        /// </summary>
        private void FillSurfacePropertyGrid()
        {
            var PartsList = new SurfaceCollection(_sqlConnect);
            _principleList = PartsList.GetSurfaceNameList();

            ItemElementList = new ObservableCollection<Content.Root.PropertyGridElements.FertigungsneutraleDatenGridViewModelItem>();

            var _cmsDataMappingItemCollection = new CmsDataMappingItemCollection(_sqlConnect);
            var param = new WhereTemplate[] { new WhereTemplate() { ID = "DATAMAPPINGPRICIPLE", Value = _principle, condition = WhereCondition.EQUAL },
                new WhereTemplate() { ID = "TYPE", Value = _principleType, condition = WhereCondition.EQUAL, type = WhereType.AND}};

            foreach (ICmsDataMappingItem dataitem in _cmsDataMappingItemCollection.GetimosDataCollection(param))
            {
                var erg = new FertigungsneutraleDatenGridViewModelItem(dataitem, _principleType, _principleList);
                erg.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                erg.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                ItemElementList.Add(erg);
            }
        }

        /// <summary>
        /// Same query and row building as the material fill, with profile names as choices.
        /// </summary>
        private void FillProfilePropertyGrid()
        {
            var PartsList = new ProfilCollection(_sqlConnect);
            _principleList = PartsList.GetProfilNameList();

            ItemElementList = new ObservableCollection<Content.Root.PropertyGridElements.FertigungsneutraleDatenGridViewModelItem>();

            var _cmsDataMappingItemCollection = new CmsDataMappingItemCollection(_sqlConnect);
            var param = new WhereTemplate[] { new WhereTemplate() { ID = "DATAMAPPINGPRICIPLE", Value = _principle, condition = WhereCondition.EQUAL },
                new WhereTemplate() { ID = "TYPE", Value = _principleType, condition = WhereCondition.EQUAL, type = WhereType.AND}};

            foreach (ICmsDataMappingItem dataitem in _cmsDataMappingItemCollection.GetimosDataCollection(param))
            {
                var erg = new FertigungsneutraleDatenGridViewModelItem(dataitem, _principleType, _principleList);
                erg.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                erg.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                ItemElementList.Add(erg);
            }
        }

        /// <summary>
        /// Same query and row building as the material fill, with workgroup names as choices; this
        /// is the only type that shows the working-option column.
        /// </summary>
        private void FillWorkgroupPropertyGrid()
        {
            var PartsList = new WorkgroupCollection(_sqlConnect);
            _principleList = PartsList.GetNameList();

            ItemElementList = new ObservableCollection<FertigungsneutraleDatenGridViewModelItem>();

            var _cmsDataMappingItemCollection = new CmsDataMappingItemCollection(_sqlConnect);
            var param = new WhereTemplate[] { new WhereTemplate() { ID = "DATAMAPPINGPRICIPLE", Value = _principle, condition = WhereCondition.EQUAL },
                new WhereTemplate() { ID = "TYPE", Value = _principleType, condition = WhereCondition.EQUAL, type = WhereType.AND}};

            foreach (ICmsDataMappingItem dataitem in _cmsDataMappingItemCollection.GetimosDataCollection(param))
            {
                var erg = new FertigungsneutraleDatenGridViewModelItem(dataitem, _principleType, _principleList);
                erg.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                erg.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                ItemElementList.Add(erg);
            }
        }

        /// <summary>
        /// Same query and row building as the material fill, with connector names as choices.
        /// </summary>
        private void FillConnectorPropertyGrid()
        {
            var PartsList = new ConnDescCollection(_sqlConnect);
            _principleList = PartsList.GetNameList();

            ItemElementList = new ObservableCollection<Content.Root.PropertyGridElements.FertigungsneutraleDatenGridViewModelItem>();

            var _cmsDataMappingItemCollection = new CmsDataMappingItemCollection(_sqlConnect);
            var param = new WhereTemplate[] { new WhereTemplate() { ID = "DATAMAPPINGPRICIPLE", Value = _principle, condition = WhereCondition.EQUAL },
                new WhereTemplate() { ID = "TYPE", Value = _principleType, condition = WhereCondition.EQUAL, type = WhereType.AND}};

            foreach (ICmsDataMappingItem dataitem in _cmsDataMappingItemCollection.GetimosDataCollection(param))
            {
                var erg = new FertigungsneutraleDatenGridViewModelItem(dataitem, _principleType, _principleList);
                erg.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                erg.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                ItemElementList.Add(erg);
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// No single database record stands behind the grid, so nothing is returned.
        /// </summary>
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        #endregion

        #region Event functions
        /// <summary>
        /// Moves the clicked row one place up. For example, a row at index 2 moves to index 1,
        /// while the first row (index 0) stays put. The Move raises a Move change, and the handler
        /// then renumbers every row.
        /// </summary>
        private void OnArrowUpButtonClickEvent(object sender, EventArgs args)
        {
            var ui = sender as FertigungsneutraleDatenGridViewModelItem;

            if (ui != null)
            {
                var index = ItemElementList.IndexOf(ui);
                if (index > 0)
                {
                    ItemElementList.Move(index, --index);
                    DataChanged = true;
                }
            }
        }

        /// <summary>
        /// Moves the clicked row one place down. count holds the last index, so with 4 rows it is 3
        /// and the row at index 3 stays put. A row at index 1 moves to 2.
        /// </summary>
        private void OnArrowDownButtonClickEvent(object sender, EventArgs args)
        {
            var ui = sender as FertigungsneutraleDatenGridViewModelItem;
            var count = ItemElementList.Count -1;

            if (ui != null)
            {
                var index = ItemElementList.IndexOf(ui);
                if (index < count)
                {

                    ItemElementList.Move(index, ++index);
                    DataChanged = true;
                }
            }
        }

        /// <summary>
        /// Marks new rows as changed and renumbers all rows after an add, remove or move, so
        /// Sequence keeps following the list position.
        /// </summary>
        private void _rowCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Add marks each new row changed. Remove marks the grid itself changed, because the
            // removed row is no longer in the list to carry a flag. Move, Replace and Reset only
            // lead to renumbering.
            if (e != null)
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        foreach (FertigungsneutraleDatenGridViewModelItem item in e.NewItems) item.SetChange(true);
                        break;

                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        SetChange(true);
                        break;
                }

                // Runs for every action. Setting Number also marks each row changed, so any add,
                // remove or move flags all rows for saving.
                RefreshNumbers();
            }

        }

        /// <summary>
        /// Numbers rows from 1 by list position. For example, after the third of four rows moves to
        /// the top, the rows read 1, 2, 3, 4 in their new order.
        /// </summary>
        private void RefreshNumbers()
        {
            var n = 1;
            foreach (FertigungsneutraleDatenGridViewModelItem e in this.ItemElementList) e.Number = n++;
        }

        /// <summary>
        /// Builds a blank mapping record for the current principle and type and appends it. With 3
        /// rows, newSeq is 4. Adding it fires the change handler, which marks the row changed and
        /// renumbers it (again 4). Does nothing while the list is null.
        /// </summary>
        public void CreateNew()
        {
            FertigungsneutraleDatenGridViewModelItem newItem = null;


            if (ItemElementList != null)
            {
                var newSeq = ItemElementList.Count() + 1;
                var _mappingItem = new CmsDataMappingItem(_sqlConnect);
                // Fills the record with empty defaults before the principle, type and sequence are
                // set on it.
                _mappingItem.ReadEmptyFields();

                _mappingItem.MappingName = _principle;
                _mappingItem.Type = _principleType;
                _mappingItem.Sequence = newSeq;
                newItem = new FertigungsneutraleDatenGridViewModelItem(_mappingItem, _principleType, _principleList);
                newItem.OnArrowUpButtonClick += OnArrowUpButtonClickEvent;
                newItem.OnArrowDownButtonClick += OnArrowDownButtonClickEvent;
                ItemElementList.Add(newItem);
            }
        }

        /// <summary>
        /// Raises a change notification on every set; the constructor sets it to true only for type
        /// 4.
        /// </summary>
        public bool WorkingoptionVisibility
        {
            get { return _workingVisibility; }
            set
            {
                _workingVisibility = value;
                OnPropertyChanged(() => WorkingoptionVisibility);
            }
        }

        /// <summary>
        /// Writes each row through SaveItem, then clears the grid's own change flag.
        /// </summary>
        public void SaveData()
        {
            if (ItemElementList != null)
            {
                foreach (FertigungsneutraleDatenGridViewModelItem item in ItemElementList) item.SaveItem();
                SetChange(false);
            }
        }

        /// <summary>
        /// Each row is renamed to newname before it is written, so the rows are stored under the
        /// new principle name; _principle itself keeps the old name.
        /// </summary>
        public void SaveAsData(string newname)
        {
            if (ItemElementList != null)
            {
                foreach (FertigungsneutraleDatenGridViewModelItem item in ItemElementList) item.SaveAsItem(newname);
                SetChange(false);
            }
        }

        /// <summary>
        /// Returns true as soon as one row reports a change; the grid's own change flag, set by
        /// moves and removals, is not consulted.
        /// </summary>
        public bool IsGridElemChanged()
        {
            bool bCanSave = false;
            foreach (FertigungsneutraleDatenGridViewModelItem item in ItemElementList)
            {
                if (item.IsGridViewItemDataChanged())
                {
                    bCanSave = true;
                    break;
                }
            }
            return bCanSave;
        }

        public void ClearItems()
        {
            // Clear raises a Reset, and the handler then renumbers an empty list.
            if(ItemElementList != null) { ItemElementList.Clear(); }
        }

        /// <summary>
        /// Use this, not the Enabled setter, when the UI must update; only this path raises the
        /// notification.
        /// </summary>
        public void SetEnabled(bool value)
        {
            _enable = value;
            OnPropertyChanged(() => Enabled);
        }

        public bool Enabled
        {
            get { return _enable; }
            set
            {
                _enable = value;
            }
        }

        #endregion

    }
}

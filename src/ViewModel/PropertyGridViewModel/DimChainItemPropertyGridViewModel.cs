using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Dimensioning;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// One row of the dimension chain grid of a dimensioning preset: a single IDimChain with its
    /// description and, below it, the list of its dim objects; with add, duplicate, remove and
    /// move up/down row commands.
    /// </summary>
    public class DimChainItemPropertyGridViewModel : GridRowItemViewModel
    {
        private IDimChain _dimChain;
        private DimObjectListPropertyGridExpanderViewModel _dimObjectListExpander;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;
        private RelayCommand _duplicateRowCommand;
        private RelayCommand _arrowUpCommand;
        private RelayCommand _arrowDownCommand;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;
        public event EventHandler OnDuplicateRow;
        public event EventHandler OnArrowUpButtonClick;
        public event EventHandler OnArrowDownButtonClick;

        public DimChainItemPropertyGridViewModel(IDimChain dimChain)
        {
            _dimChain = dimChain;
        }

        public IDimChain DimChain
        {
            get { return _dimChain; }
        }

        /// <summary>
        /// The number of the chain as the grid shows it: Nr is zero-based on the chain and shown
        /// one-based; with no chain the row shows -1.
        /// </summary>
        public int Nr
        {
            get { return _dimChain?.Nr + 1 ?? -1; }
        }

        public string Description
        {
            get { return _dimChain?.Description; }
            set
            {
                if (_dimChain != null)
                {
                    _dimChain.Description = value;
                    DataChanged = true;
                    OnPropertyChanged(() => Description);
                }
            }
        }

        public void RefreshNr()
        {
            OnPropertyChanged(() => Nr);
        }

        /// <summary>
        /// The dim objects of this chain, shown below the row.
        /// </summary>
        public DimObjectListPropertyGridExpanderViewModel DimObjectListExpander
        {
            get { return _dimObjectListExpander; }
        }

        public void FillGroupProperty_DimObject(ISQLConnect sqlConnect)
        {
            _dimObjectListExpander = new DimObjectListPropertyGridExpanderViewModel(sqlConnect, _dimChain);
            OnPropertyChanged(() => DimObjectListExpander);
        }

        public override void FillPropertyGrid(string name)
        {
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return _dimChain as ImosDataBase;
        }

        protected override bool GetDataChanged()
        {
            return base.GetDataChanged() || (_dimObjectListExpander != null && _dimObjectListExpander.DataChanged);
        }

        public override void SetChange(bool change)
        {
            DataChanged = change;
            if (!change && _dimObjectListExpander != null)
            {
                _dimObjectListExpander.DataChanged = false;
            }
        }

        /// <summary>
        /// Inserts the chain (a chain with id 0 gets a new id, any other keeps its id) and then its
        /// dim objects under the chain's id.
        /// </summary>
        public void IdentityInsert()
        {
            if (_dimChain != null)
            {
                if (_dimChain.Id == 0)
                {
                    _dimChain.Insert();
                    _dimObjectListExpander?.Insert(_dimChain.Id);
                }
                else
                {
                    _dimChain.IdentityInsert();
                    _dimObjectListExpander?.IdentityInsert();
                }
                DataChanged = false;
            }
        }

        /// <summary>
        /// Inserts the chain as a new record under the preset prim_id, then its dim objects under
        /// the new chain's id.
        /// </summary>
        public void Insert(int prim_id)
        {
            if (_dimChain != null)
            {
                _dimChain.Prim_Id = prim_id;
                _dimChain.Insert();
                _dimObjectListExpander?.Insert(_dimChain.Id);
                DataChanged = false;
            }
        }

        public override object GetCopyPasteValue()
        {
            var value = new Dictionary<string, object> { { nameof(Description), Description } };
            if (_dimObjectListExpander != null)
            {
                value.Add("DimObjects", _dimObjectListExpander.GetCopyPasteValue());
            }
            return value;
        }

        public override void SetCopyPasteValue(object value)
        {
            var valueDict = value as Dictionary<string, object>;
            if (valueDict != null)
            {
                if (valueDict.TryGetValue(nameof(Description), out var description))
                {
                    Description = description as string;
                }
                if (_dimObjectListExpander != null && valueDict.TryGetValue("DimObjects", out var dimObjects))
                {
                    _dimObjectListExpander.SetCopyPasteValue(dimObjects);
                }
            }
        }

        protected override void Deinitialize()
        {
            _dimObjectListExpander?.Dispose();
            _dimObjectListExpander = null;
            base.Deinitialize();
        }

        public RelayCommand AddNewRowCommand => _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand RemoveRowCommand => _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param => OnRemoveRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand DuplicateRowCommand => _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(param => OnDuplicateRow?.Invoke(this, EventArgs.Empty)));

        public RelayCommand ArrowUpCommand => _arrowUpCommand ?? (_arrowUpCommand = new RelayCommand(param => OnArrowUpButtonClick?.Invoke(this, EventArgs.Empty)));

        public RelayCommand ArrowDownCommand => _arrowDownCommand ?? (_arrowDownCommand = new RelayCommand(param => OnArrowDownButtonClick?.Invoke(this, EventArgs.Empty)));
    }
}

/*
 * Edits the rows of one principle declaration, each pairing a condition attribute with an
 * identifier. The constructor loads the stored rows for the declaration name and wraps each in an
 * item view model whose add and remove events come back here. Saving rewrites the declaration: the
 * stored rows are deleted by name and each row inserts itself again. The stored set therefore
 * follows the grid for every row that passes the item's checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using imos.Data.Model.Conditions;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Collections.Specialized;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ConditionsPrincipleDeclarationCollectionViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Passed to every row to choose which attributes it offers; a value of 0 or less gives
        /// rows no attribute list.
        /// </summary>
        private int _conditionType;
        #region Properties
        private ObservableCollection<ConditionsPrincipleDeclarationItemViewModel> _declarationItemCollection = new ObservableCollection<ConditionsPrincipleDeclarationItemViewModel>();
        public ObservableCollection<ConditionsPrincipleDeclarationItemViewModel> DeclarationItemCollection
        {
            get { return _declarationItemCollection; }
            set { _declarationItemCollection = value; }
        }

        private string _principleDeclaration = string.Empty;
        #endregion
        #region Construction
        public ConditionsPrincipleDeclarationCollectionViewModel(string principleDeclaration, int conditionType)
        {
            _principleDeclaration = principleDeclaration;
            _conditionType = conditionType;
            // Loads by the declaration name given here; the name is also kept for saving and for
            // new rows.
            this.FillPropertyGrid(_principleDeclaration);
        }

        /// <summary>
        /// Deletes by the loaded name, then each row inserts itself.
        /// </summary>
        public void Save()
        {
            ConditionPrincipleDeclarationsCollection.Delete(_sqlConnect, _principleDeclaration);
            foreach (ConditionsPrincipleDeclarationItemViewModel itemVM in this.DeclarationItemCollection)
            {
                itemVM.Save();
            }
            this.DataChanged = false;
        }

        public void SaveAs(string newName)
        {
            // Rows under the new name are cleared first, so an existing declaration of that name
            // is replaced, not merged.
            ConditionPrincipleDeclarationsCollection.Delete(_sqlConnect, newName);
            foreach (ConditionsPrincipleDeclarationItemViewModel itemVM in this.DeclarationItemCollection)
            {
                itemVM.SaveAs(newName);
            }
            this.DataChanged = false;
        }

        /// <summary>
        /// The change handler is attached after loading, so the rows read here do not set
        /// DataChanged.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            IEnumerable<IConditionPrincipleDeclarations> itemCollection;

            itemCollection = new ConditionPrincipleDeclarationsCollection(_sqlConnect, name).GetimosDataCollection();
            ConditionsPrincipleDeclarationItemViewModel dataVM = null;
            foreach (IConditionPrincipleDeclarations data in itemCollection)
            {
                dataVM = new ConditionsPrincipleDeclarationItemViewModel(data, _conditionType);
                dataVM.OnAddNewRow += new EventHandler(OnAddNewRowMethod);
                dataVM.OnRemoveRow += new EventHandler(OnRemoveRowMethod);
                this.DeclarationItemCollection.Add(dataVM);
            }
            DeclarationItemCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(DeclarationItemCollection_CollectionChanged);
        }

        private void DeclarationItemCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataChanged = true;
        }

        private void OnRemoveRowMethod(object sender, EventArgs e)
        {
            DeclarationItemCollection.Remove(sender as ConditionsPrincipleDeclarationItemViewModel);
        }

        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            AddNewItem();
        }

        public void AddNewItem()
        {
            // New rows start from empty fields under the current declaration name.
            ConditionPrincipleDeclarations newEntry = new ConditionPrincipleDeclarations(_sqlConnect);
            newEntry.ReadEmptyFields();
            newEntry.Name = _principleDeclaration;
            ConditionsPrincipleDeclarationItemViewModel dataVM = null;
            dataVM = new ConditionsPrincipleDeclarationItemViewModel(newEntry, _conditionType);
            dataVM.OnAddNewRow += new EventHandler(OnAddNewRowMethod);
            dataVM.OnRemoveRow += new EventHandler(OnRemoveRowMethod);
            // Flagged as changed at once, so the grid is dirty even before the row is edited.
            dataVM.AttrChanged = true;
            this.DeclarationItemCollection.Add(dataVM);
        }
        #endregion

        /// <summary>
        /// Dirty when the base flag is set or any row reports a change; the loop ends at the first
        /// changed row.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();
            if (!dataChanged && DeclarationItemCollection != null)
            {
                foreach (ConditionsPrincipleDeclarationItemViewModel vm in DeclarationItemCollection)
                {
                    dataChanged = vm.DataChanged;
                    if (dataChanged) break;
                }
            }
            return dataChanged;
        }

        #region ImosSQLTableViewModel
        /// <summary>
        /// Returns no main data item; the rows carry their own records.
        /// </summary>
        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements.Policies
{
    /// <summary>
    /// Editable list of the part names of one type (table Partnames): the items are the stored
    /// names, a new text is stored as a new name of that type and a removed item is deleted.
    /// </summary>
    public class EditablePartnamesListPolicy : IEditableListPolicy
    {
        private readonly EditableComboBoxPropertyViewModel.PARTNAMES_TYPE _partnamesType;
        private ISQLConnect _connection;

        public EditablePartnamesListPolicy(EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partnamesType)
        {
            _partnamesType = partnamesType;
        }

        private int PartnamesType
        {
            get { return (int)_partnamesType; }
        }

        /// <summary>
        /// The connection is resolved on every call, so one registered later is still used.
        /// </summary>
        private bool HasConnection
        {
            get { return ServiceLocator.TryResolve<ISQLConnect>(out _connection); }
        }

        public ObservableCollection<DataListElement> GetItems()
        {
            var result = new ObservableCollection<DataListElement>();
            if (HasConnection)
            {
                foreach (var name in new PartnamesCollection(_connection).GetPartnamesNameList(PartnamesType))
                {
                    result.Add(new DataListEditableComboBox { Name = name.Name, Key = name.Key, Index = name.Index });
                }
            }
            return result;
        }

        /// <summary>
        /// A blank text is refused; an empty-field row gives the other columns.
        /// </summary>
        public bool AddItem(string itemText)
        {
            if (string.IsNullOrWhiteSpace(itemText) || !HasConnection)
            {
                return false;
            }
            var partnames = new Partnames(_connection);
            if (partnames.Read(itemText, PartnamesType) > 0 || partnames.ReadEmptyFields() <= 0)
            {
                return false;
            }
            partnames.Name = itemText;
            partnames.Type = PartnamesType;
            return partnames.Insert() > 0;
        }

        public bool RemoveItem(DataListElement item)
        {
            if (item == null || !HasConnection)
            {
                return false;
            }
            var partnames = new Partnames(_connection);
            return partnames.Read(item.Name, PartnamesType) > 0 && partnames.Delete(item.Name, PartnamesType) > 0;
        }

        /// <summary>
        /// Gives typed text the casing of an existing name, e.g. "eiche" becomes "Eiche".
        /// </summary>
        public string NormalizeItemText(string value, IEnumerable<DataListElement> items)
        {
            var existing = items.FirstOrDefault(item => string.Compare(item.Name, value, StringComparison.InvariantCultureIgnoreCase) == 0);
            return existing != null ? existing.Name : value;
        }
    }
}

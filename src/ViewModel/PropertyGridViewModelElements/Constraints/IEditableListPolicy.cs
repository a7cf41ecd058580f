/*
 * Interface for a policy that supplies, adds and removes items in an editable list and normalizes
 * their text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints
{
    public interface IEditableListPolicy
    {
        ObservableCollection<DataListElement> GetItems();
        bool AddItem(string itemText);
        bool RemoveItem(DataListElement item);

        /// <summary>
        /// Normalizes a value's text against the list's current items, so the existing entries can
        /// affect the result.
        /// </summary>
        string NormalizeItemText(string value, IEnumerable<DataListElement> items);
    }
}

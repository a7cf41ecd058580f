/*
 * Keeps an in-memory value list for the one principle given at construction and exposes it as an
 * editable list. Nothing is persisted: values live in a per-instance dictionary that only ever
 * receives that single key.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    [Obsolete("Not used anymore", true)]
    public class EditableSchubkastenWerteListPolicy : IEditableListPolicy
    {
        private string _principle;
        private int _type;
        private Dictionary<string, List<string>> _wertelist = new Dictionary<string, List<string>>();

        public EditableSchubkastenWerteListPolicy(string schubkastenprinzip, int typ)
        {
            _principle = schubkastenprinzip;
            _type = typ;
        }

        /// <summary>
        /// Creates the principle's list on the first add; duplicate texts are kept, and the result
        /// is always true.
        /// </summary>
        public bool AddItem(string itemText)
        {
            if (!_wertelist.ContainsKey(_principle))
            {
                _wertelist[_principle] = new List<string>();
            }
            _wertelist[_principle].Add(itemText);
            return true;
        }

        /// <summary>
        /// Indexes run 0, 1, 2 in insertion order, and Name and Key both carry the text; before any
        /// add an empty collection comes back.
        /// </summary>
        public ObservableCollection<DataListElement> GetItems()
        {
            int i = 0;
            ObservableCollection<DataListElement> retval = new ObservableCollection<DataListElement>();
            if (_wertelist.ContainsKey(_principle))
            {
                foreach (var item in _wertelist[_principle])
                {
                    retval.Add(new DataListElement { Index = i++, Name = item, Key = item });
                }
            }
            return retval;
        }

        /// <summary>
        /// Removes only the first entry equal to item.Key, and returns true even when nothing
        /// matched.
        /// </summary>
        public bool RemoveItem(DataListElement item)
        {
            if (_wertelist.ContainsKey(_principle) && _wertelist[_principle].Contains(item.Key))
            {
                _wertelist[_principle].Remove(item.Key);
            }
            return true;
        }

        /// <summary>
        /// Returns the text unchanged, with no matching against the existing items.
        /// </summary>
        public string NormalizeItemText(string value, IEnumerable<DataListElement> items)
        {
            return value;
        }

        /// <summary>
        /// Returns a copy, so changes to the result don't touch the stored list.
        /// </summary>
        public List<string> GetStringList()
        {
            List<string> retval = new List<string>();
            if (_wertelist.ContainsKey(_principle))
            {
                foreach (var item in _wertelist[_principle])
                {
                    retval.Add(item);
                }
            }
            return retval;
        }
    }
}

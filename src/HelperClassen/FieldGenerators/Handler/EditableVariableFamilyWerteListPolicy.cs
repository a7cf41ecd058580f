/*
 * Backs an editable value list with the values of one variable family held in
 * VariableFamilyWerteService. Adds and removals go straight to the service and are announced
 * through OnItemAdded and OnItemRemoved, whose removal arguments are defined here. A removal first
 * needs a Yes in a translated confirmation box. The shown list is rebuilt from the service on each
 * GetItems call.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using imos.Data.Model.Basisdaten;
using imos.Translation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.Services;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    /// <summary>
    /// Names the removed value by its family and its value name.
    /// </summary>
    public class ItemRemovedEventArgs: System.EventArgs
    {
        private string _family;
        private string _wert;

        public string Family { get {return _family;} }
        public string Wert { get { return _wert; } }

        public ItemRemovedEventArgs(string family, string wert)
        {
            _family = family;
            _wert = wert;
        }
    }

    public class EditableVariableFamilyWerteListPolicy : IEditableListPolicy
    {
        private string _family;
        private VariableFamilyWerteService _variableFamilyWerteService;
        private IMSGFile _msgFile;

        public event ItemRemovedEvent OnItemRemoved;
        public event ItemAddedEvent OnItemAdded;


        public EditableVariableFamilyWerteListPolicy(string family, VariableFamilyWerteService variableFamilyWerteService, IMSGFile msgFile)
        {
            _family = family;
            _variableFamilyWerteService = variableFamilyWerteService;
            _msgFile = msgFile;
        }

        /// <summary>
        /// Always returns true; the event fires after the service call, so handlers see the value
        /// already stored.
        /// </summary>
        public bool AddItem(string itemText)
        {
            _variableFamilyWerteService.AddWert(_family, itemText);
            if (OnItemAdded != null)
            {
                OnItemAdded(this, new ItemAddedEventArgs(_family, itemText));
            }
            return true;
        }

        public ObservableCollection<DataListElement> GetItems()
        {
            // A new collection is built on every call, so earlier collections don't reflect later
            // adds or removals.
            return new ObservableCollection<DataListElement>(_variableFamilyWerteService.GetWerteCombinedWithTransvarDataList<DataListEditableComboBox>(_family));
        }

        /// <summary>
        /// Removes by item.Name, not Key, and only after a Yes. The returned bool reports the
        /// answer, so No or Cancel leaves both the service and subscribers untouched.
        /// </summary>
        public bool RemoveItem(DataListElement item)
        {
            bool value = RemoveItemConfirmation(item);
            if (value == true)
            {
                _variableFamilyWerteService.RemoveWert(_family, item.Name);
                if (OnItemRemoved != null)
                {
                    OnItemRemoved(this, new ItemRemovedEventArgs(_family, item.Name));
                }
            }
            return value;
        }

        public string NormalizeItemText(string value, IEnumerable<DataListElement> items)
        {
            // Matches ignoring case under invariant rules and returns the stored spelling: typing
            // "oak" when "Oak" exists yields "Oak", while a text with no match comes back as
            // typed.
            var selected = items.FirstOrDefault(i => string.Compare(i.Name, value, System.StringComparison.InvariantCultureIgnoreCase) == 0);
            if (selected == null)
            {
                return value;
            }
            return selected.Name;
        }


        public bool RemoveItemConfirmation(DataListElement item)
        {
            var caption = _msgFile.Translate(1241, "Wertesatz löschen");
            // The translated text marks the value name with <NAM> and the family with <FAM>; these
            // become format slots 0 and 1 before formatting.
            var message = string.Format(_msgFile.Translate(1242, "Soll der Wertesatz \"<NAM>\" aus Familie \"<FAM>\" wirklich gelöscht werden?")
                .Replace("<NAM>", "{0}").Replace("<FAM>", "{1}"), item.Name, _family);
            var msgBox = new MessageBoxHelper(caption, message, System.Windows.MessageBoxImage.Question);
            // Both No and Cancel count as a refusal.
            return msgBox.ShowYesNoCancelBox() == System.Windows.MessageBoxResult.Yes;
        }
    }
}

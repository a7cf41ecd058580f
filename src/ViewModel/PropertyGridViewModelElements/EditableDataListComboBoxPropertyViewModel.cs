/*
 * Backs a text-box-style combo box whose entries come from a list policy, where typing a new name
 * adds it as an entry. Every Value write is normalized by the policy against the current entries,
 * sets whether the default placeholder is active, adds unknown names through the policy and stores
 * the result with SetValue. When the user removes an entry, the policy deletes it and the value
 * falls back to the placeholder or empty text.
 */
using System;
using System.Linq;
using ElementManagerControl.Services;
using imos.Data;
using WPFFramework.ViewModel;
using imos.Data.Model.Basisdaten;
using imos.Data.Model;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridEditableDataListComboBoxPropertyViewModel : EditableDataListComboBoxPropertyViewModel
    {
        public GridEditableDataListComboBoxPropertyViewModel()
            : base()
        {
        }

        public GridEditableDataListComboBoxPropertyViewModel(IEditableListPolicy policy)
            : base(policy)
        {
        }
    }
  

    /// <summary>
    /// Diese ComboBox kann neue Einträge mit Hilfe einer DataList erstellen
    /// </summary>
    public class EditableDataListComboBoxPropertyViewModel : TextBoxPropertyViewModel
    {

        /// <summary>
        /// Must be set by the policy constructor or by Init before Items or Value is used, since
        /// both call into it.
        /// </summary>
        private IEditableListPolicy _policy;

        private ObservableCollection<DataListElement> _items;

        private string _value = string.Empty;
        private DataListDefaultElement _vorgabeItem;
        public string _selectedItem;

        public EditableDataListComboBoxPropertyViewModel()
        {

        }

        public EditableDataListComboBoxPropertyViewModel(IEditableListPolicy policy)
        {
            Init(policy);
        }

        public void Init(IEditableListPolicy policy = null)
        {
            if (policy != null)
            {
                _policy = policy;
            }
        }

        public ObservableCollection<DataListElement> Items
        {
            get
            {
                if (_items == null)
                    _items = CreateItems();


                return _items;
            }
            set
            {
                _items = value;
            }
        }

        /// <summary>
        /// Same layout as the other editable combo box: a blank entry with Index -1 first when no
        /// default element exists, otherwise the default element with Index -2 at the end.
        /// Removable entries get the remove handler.
        /// </summary>
        private ObservableCollection<DataListElement> CreateItems()
        {
            ObservableCollection<DataListElement> list = _policy.GetItems();

            if(VorgabeItem == null)
            {
                list.Insert(0, new DataListElement() { Name = string.Empty, Key = string.Empty, Index = -1 });
            }


            if (VorgabeItem != null)
            {
                list.Add(VorgabeItem);
            }
            foreach (var item in list)
            {
                var item2 = item as DataListEditableComboBox;
                if (item2 != null)
                {
                    item2.OnElementRemove += item_OnElementRemove;
                }
            }
            return list;
        }

        protected DataListDefaultElement VorgabeItem
        {
            get
            {
                if (_vorgabeItem == null && IsVorgabeEnabled)
                {
                    _vorgabeItem = new DataListDefaultElement() { Index = -2, Key = VorgabePlaceholder, Name = VorgabePlaceholder };

                }

                return _vorgabeItem;
            }
        }

        private void item_OnElementRemove(object sender, EventArgs e)
        {
            if (sender is DataListElement)
            {
                var removeItem = (DataListEditableComboBox)sender;
                if(removeItem != null)
                {
                    if (_policy.RemoveItem(removeItem))
                    {
                        
                        System.Console.WriteLine("Deleting "+ removeItem.Name);
                        removeItem.OnElementRemove -= item_OnElementRemove;
                        _items.Remove(removeItem);
                        // Resetting the value after a removal keeps the text from naming an entry
                        // that is no longer there.
                        Value = IsVorgabeEnabled ? VorgabePlaceholder : string.Empty;
                    }
                }

            }
        }


        public string SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                OnPropertyChanged(() => SelectedItem);

            }
        }
        
        public override string Value
        {
            get
            {
                // Empty or whitespace-only text reads as null.
                string val = base.Value;

                if (val != null)
                {
                    if (string.IsNullOrWhiteSpace(val))
                        val = null;
                }

                return val;
            }
            set
            {
                if (value != null)
                {
                    // Null writes are ignored; other text is first normalized by the policy
                    // against the current entries.
                    string csValue = _policy.NormalizeItemText(value, Items);
                    

                    if (IsVorgabeEnabled)
                    {
                        IsVorgabeActive = string.Equals(VorgabePlaceholder, csValue);
                    }

                    // A non-empty name with no exact Name match is offered to the policy in its
                    // raw form, and on success added as an entry under its normalized form.
                    if (!this.IsVorgabeActive && !string.IsNullOrEmpty(csValue) && Items.FirstOrDefault(dle => string.Equals(dle.Name, csValue)) == null)
                    {
                        if (_policy.AddItem(value))
                        {
                            DataListEditableComboBox dle = new DataListEditableComboBox();
                            dle.Name = csValue;
                            dle.Key = csValue;
                            dle.OnElementRemove += item_OnElementRemove;
                            Items.Add(dle);
                        }
                    }

                    // While the default is active the stored value is null, so the data holds no
                    // placeholder text.
                    SetValue(this.IsVorgabeActive ? null : csValue); 
                    
                    OnPropertyChanged(() => Value);
                }
            }
        }

        public override void SetValueByString(string value)
        {
            //Handles Vorgabe-Item
            if (IsVorgabeEnabled && value == null)
            {
                // The placeholder text makes the Value setter mark the default active.
                Value = VorgabePlaceholder;
                return;
            }

            // Without a default, a null reaches the Value setter and is ignored.
            Value = value;
        }
    }
}

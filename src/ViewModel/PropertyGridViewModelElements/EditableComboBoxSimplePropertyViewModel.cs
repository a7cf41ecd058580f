/*
 * Adds a string field id and selection by name to the plain combo box view model, plus a grid
 * variant with no members of its own. Selecting a name that is not in the list first appends a new
 * entry for it.
 */
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using imos.Data;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GridEditableComboBoxSimplePropertyViewModel : EditableComboBoxSimplePropertyViewModel
    {
        public GridEditableComboBoxSimplePropertyViewModel() : base()
        {
        }
    }

    public class EditableComboBoxSimplePropertyViewModel : ComboBoxPropertyViewModel, IFieldIdable
    {
        private string _fieldId;

        public string FieldId
        {
            get
            {
                return _fieldId;
            }
            set
            {
                SetUniqueId(value);
            }
        }

        /// <summary>
        /// The string form of the id is stored after the base call; a null id stores null.
        /// </summary>
        public override void SetUniqueId<T>(T fieldId, IimosData imosData, bool includeLabel = true)
        {
            base.SetUniqueId(fieldId, imosData);
            _fieldId = fieldId != null ? fieldId.ToString() : null;
        }

        /// <summary>
        /// Matches on Key with a case-sensitive compare; an unmatched name gets a new entry with
        /// Name and Key set to it and Index 0, which is then selected.
        /// </summary>
        public void SelectItemByName(string name)
        {
            DataListElement element = null;
            foreach(DataListElement item in Items)
            {
               if(String.Compare(item.Key, name) == 0)
               {
                    element = item;
                    break;
               }
            }

            if (element == null)
            {
                element = new DataListElement {Name = name, Key = name, Index=0 };
                Items.Add(element);
            }

            SelectedItem = element;
        }

    }
}

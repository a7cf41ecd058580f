using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// Expander of a manufacturer information principle with the mapping rules of one kind of base
    /// data (1 materials, 2 surfaces, 3 profiles, 4 work groups, 5 connectors); the new button adds
    /// a rule.
    /// </summary>
    public class FertigungsneutraleDatenExpanderItemGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private FertigungsneutraleDatenGridViewModel _itemGrid;

        public FertigungsneutraleDatenExpanderItemGridViewModel(string principleName, int itemType)
        {
            switch (itemType)
            {
                case 1: Label = Translate(1207, "Material"); break;
                case 2: Label = Translate(1206, "Beschichtung"); break;
                case 3: Label = Translate(5044, "Profil"); break;
                case 4: Label = Translate(5050, "Bearbeitungsgruppen"); break;
                case 5: Label = Translate(1276, "Verbinder"); break;
            }
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += NewButtonClickMethod;
            _itemGrid = new FertigungsneutraleDatenGridViewModel(principleName, itemType);
            SnapIn = _itemGrid;
        }

        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            _itemGrid?.CreateNew();
        }

        /// <summary>Writes the rules; the principle's stored rules were deleted before.</summary>
        public void SaveItems()
        {
            _itemGrid?.SaveData();
        }

        /// <summary>Writes the rules under another principle.</summary>
        public void SaveNewItems(string newPrincipleName)
        {
            _itemGrid?.SaveAsData(newPrincipleName);
        }

        protected override void SetEnabled(bool value)
        {
            base.SetEnabled(value);
            _itemGrid?.SetEnabled(value);
        }

        protected override void Deinitialize()
        {
            OnNewButtonClick -= NewButtonClickMethod;
            _itemGrid = null;
            base.Deinitialize();
        }
    }
}

using System;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    /// <summary>
    /// Expander of a condition principle with its declarations: the grid of the declaration rows
    /// stored under the principle's name, offering the attributes of the principle's type.
    /// </summary>
    public class ConditionsPrincipleDeclarationCollectionGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private readonly string _principleName;
        private ConditionsPrincipleDeclarationCollectionViewModel _declarationCollection;

        public ConditionsPrincipleDeclarationCollectionGridViewModel(string principleName)
        {
            _principleName = principleName;
            Label = new ConditionsPrincipleDeclarationCollectionTranslateViewModel().Parameter;
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += NewButtonClickMethod;
        }

        /// <summary>Loads the stored declarations of the principle for a condition type.</summary>
        public void CreateDeclarationCollection(int conditionType)
        {
            _declarationCollection?.Dispose();
            _declarationCollection = new ConditionsPrincipleDeclarationCollectionViewModel(_principleName, conditionType);
            SnapIn = _declarationCollection;
            OnPropertyChanged(() => SnapIn);
        }

        /// <summary>Removes all rows; the stored ones go with the next Save.</summary>
        public void DeleteCollection()
        {
            _declarationCollection?.DeclarationItemCollection.Clear();
        }

        public void Save()
        {
            _declarationCollection?.Save();
        }

        public void SaveAs(string newName)
        {
            _declarationCollection?.SaveAs(newName);
        }

        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            _declarationCollection?.AddNewItem();
        }

        protected override void Deinitialize()
        {
            OnNewButtonClick -= NewButtonClickMethod;
            _declarationCollection = null;
            base.Deinitialize();
        }
    }
}

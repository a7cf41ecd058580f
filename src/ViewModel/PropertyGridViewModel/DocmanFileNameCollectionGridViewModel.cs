/*
 * Shows the file name settings of a document layout as a property grid group with a new button.
 * The constructor builds the inner view model from the layout and its viewport items and sets it
 * as the group's SnapIn. The new button, Clean, SaveAs and copy and paste hand their work to that
 * inner view model. Deinitialize unhooks the button handler and disposes it.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Groups the file name settings of one document layout in the property grid; the grid rows,
    /// saving and copy and paste all go to the wrapped DocmanFileNameCollectionViewModel.
    /// </summary>
    public class DocmanFileNameCollectionGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private DocmanFileNameCollectionViewModel _propertyGridVM;

        public DocmanFileNameCollectionGridViewModel(IDocmanLayouts docmanLayouts, ObservableCollection<DocmanViewportsItemViewModel> docmanViewportsItemViewModels)
        {
            Label = "Dateiname";
            // Only the new button is shown; its clicks reach the handler attached on the next
            // line.
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += DocmanFileNameCollectionGridViewModel_OnNewButtonClick;

            _propertyGridVM = new DocmanFileNameCollectionViewModel(docmanLayouts, docmanViewportsItemViewModels);
            SnapIn = _propertyGridVM;
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);
        }

        public void Clean()
        {
            // Unlike SaveAs, this call does not check for null.
            _propertyGridVM.Clean();
        }

        public void SaveAs(string name)
        {
            if (_propertyGridVM != null)
            {
                _propertyGridVM.SaveAs(name);
            }
        }

        private void DocmanFileNameCollectionGridViewModel_OnNewButtonClick(object sender, EventArgs e)
        {
            if (_propertyGridVM != null)
            {
                _propertyGridVM.AddNewItem();
            }
        }

        public override object GetCopyPasteValue()
        {
            // The inner view model is passed in a one-item list, so copy and paste both go through
            // the row-id helpers with that single entry.
            return WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object>() { _propertyGridVM });
        }

        public override void SetCopyPasteValue(object value)
        {
            // A value that is not a Dictionary<string, object> reaches the helper as null through
            // the as cast.
            WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>,
                                                                                       () => { return new List<object>() { _propertyGridVM }; });
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            // Removes the handler attached in the constructor before the inner view model is
            // disposed below.
            OnNewButtonClick -= DocmanFileNameCollectionGridViewModel_OnNewButtonClick;

            if (_propertyGridVM != null)
            {
                _propertyGridVM.Dispose();
            }
        }
    }
}

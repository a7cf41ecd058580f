/*
 * Wraps the viewport grid for one layout in an expandable group whose only expander button is
 * "new"; clicking it appends a row through the inner grid's CreateNew. Listing, saving, cleaning,
 * copy/paste and the view-name list are all passed on to that inner grid. For copy/paste the inner
 * grid is wrapped as a one-element list, so the row-id dictionary holds a single entry for it.
 * Deinitialize detaches the button handler and disposes the inner grid.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Mem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DocmanViewportsGroupPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private DocmanViewportsPropertyGridViewModel _propertyGridVM;

        public DocmanViewportsPropertyGridViewModel PropertyGridVM
        {
            get { return _propertyGridVM; }
        }

        /// <summary>
        /// Builds the inner grid from the layout, the view-name list and the functions data mem,
        /// then Init wires it into the group.
        /// </summary>
        public DocmanViewportsGroupPropertyGridViewModel(IDocmanLayouts docmanLayouts, ObservableCollection<DataListElement> vNameDataList, DocmanFunctionsDataMem docmanFunctionsDataMem)
        {
            DocmanViewportsPropertyGridViewModel propertyGridViewModel = new DocmanViewportsPropertyGridViewModel(docmanLayouts, vNameDataList, docmanFunctionsDataMem);
            Init(propertyGridViewModel);
        }

        /// <summary>
        /// The inner grid is kept both as _propertyGridVM for forwarding and as SnapIn for display.
        /// </summary>
        private void Init(DocmanViewportsPropertyGridViewModel propertyGridVM)
        {
            Label = Translate(22246, "Ansichtsfenster");
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW; ;
            OnNewButtonClick += DocmanViewportsGroupPropertyGridViewModel_OnNewButtonClick;

            _propertyGridVM = propertyGridVM;
            SnapIn = propertyGridVM;
            Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANVIEWPORTS_16);
        }

        /// <summary>
        /// Yields null rather than an empty sequence when there is no inner grid.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            IEnumerable<GridRowItemViewModel> myGridRowItemViewModelList = null;
            if (_propertyGridVM != null)
            {
                myGridRowItemViewModelList = _propertyGridVM.ListProperties();
            }
            return myGridRowItemViewModelList;
        }

        public void SaveAsData(string name)
        {
            if (_propertyGridVM != null)
            {
                _propertyGridVM.SaveAsData(name);
            }
        }

        private void DocmanViewportsGroupPropertyGridViewModel_OnNewButtonClick(object sender, EventArgs e)
        {
            if (_propertyGridVM != null)
            {
                _ = _propertyGridVM.CreateNew();
            }
        }

        /// <summary>
        /// No null check: the constructor always assigns the inner grid before this can be called.
        /// </summary>
        public void Clean()
        {
            _propertyGridVM.Clean();
        }

        /// <summary>
        /// Write-only; a new list goes straight to the inner grid, which owns the view-name
        /// choices.
        /// </summary>
        public ObservableCollection<DataListElement> VNameDataList
        {
            set
            {
                _propertyGridVM.VNameDataList = value;
            }
        }

        public override object GetCopyPasteValue()
        {
            return WPFFramework.ViewModel.CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object>() { _propertyGridVM });
        }

        public override void SetCopyPasteValue(object value)
        {
            // A value that is not a Dictionary<string, object> is passed on as null.
            WPFFramework.ViewModel.CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>,
                                                                                       () => { return new List<object>() { _propertyGridVM }; });
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            OnNewButtonClick -= DocmanViewportsGroupPropertyGridViewModel_OnNewButtonClick;

            if (_propertyGridVM != null)
            {
                // The group owns the inner grid it built, so disposing the group disposes the
                // inner grid too.
                _propertyGridVM.Dispose();
            }
        }

    }
}

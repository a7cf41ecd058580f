/*
 * Presents the barcode layouts for one name as an expandable group whose embedded control is a
 * single BarcodeLayoutPropertyGridViewModel built in the constructor. Enabling, row listing,
 * saving, the header's New button and copy/paste are all forwarded to that inner view model, most
 * of them only when it is non-null. Deinitialize unsubscribes the New handler and disposes the
 * inner view model, so the group owns it.
 */
using System;
using System.Collections.Generic;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BarcodeGroupPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private BarcodeLayoutPropertyGridViewModel _propertyGridVM;

        public BarcodeGroupPropertyGridViewModel(string name) 
        {
            var barcodeLayoutPropertyGridViewModel = new BarcodeLayoutPropertyGridViewModel(name);
            Init(barcodeLayoutPropertyGridViewModel);
        }

       
        private void Init(BarcodeLayoutPropertyGridViewModel propertyGridVM)
        {
            Label = Translate(24225, "Barcodes");
            // Shows the New button in the group header; the handler subscribed below turns a click
            // on it into a new empty row in the inner grid.
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            OnNewButtonClick += BarcodeLayoutPropertyGridViewModel_OnNewButtonClick;
            _propertyGridVM = propertyGridVM;
            SnapIn = _propertyGridVM;

            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            OnNewButtonClick -= BarcodeLayoutPropertyGridViewModel_OnNewButtonClick;
            if (_propertyGridVM != null)
            {
                _propertyGridVM.Dispose();
            }
        }
        protected override void SetEnabled(bool value)
        {
            base.SetEnabled(value);
            if (_propertyGridVM != null)
            {
                _propertyGridVM.Enabled = value;
            }
             
        }

        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            // Without an inner view model the method returns null rather than an empty sequence.
            IList<GridRowItemViewModel> test = null;
            if (_propertyGridVM != null)
            {
                test = (_propertyGridVM.ListProperties());
            }
            
            return test;
        }
        public bool SaveAsData(string name)
        {
            if (_propertyGridVM != null)
            {
                return _propertyGridVM.SaveAsData(name);
            }
            // With nothing to save, saving counts as success.
            return true;
        }

        /// <summary>
        /// Erstellt eine neue Zeile in barcodeLayout 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BarcodeLayoutPropertyGridViewModel_OnNewButtonClick(object sender, EventArgs e)
        {
            if (_propertyGridVM != null)
            {
                _propertyGridVM.CreateNew();
            }
        }

        public override object GetCopyPasteValue()
        {
            // The inner view model is wrapped as the only list element, and SetCopyPasteValue
            // supplies the same one-element list through its factory, so copy and paste line up.
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(new List<object>(){_propertyGridVM});
        }

        public override void SetCopyPasteValue(object value)
        {
            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>, () => new List<object>() {_propertyGridVM});
        }
    }
}

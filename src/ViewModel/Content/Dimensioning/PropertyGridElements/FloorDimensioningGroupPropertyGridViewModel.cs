/*
 * Wraps a FloorDimensioningLayoutPropertyGridViewModel in a titled property-grid group with a New
 * button. The constructor builds the layout for a name, and Init shows it as the group's SnapIn.
 * The New button, enabling, listing, saving and copy/paste all pass through to that layout.
 * Deinitialize unhooks the button handler and disposes the layout.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Dimensioning;
using System;
using System.Collections.Generic;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Dimensioning.PropertyGridElements
{
    public class FloorDimensioningGroupPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        private FloorDimensioningLayoutPropertyGridViewModel _propertyGridVM;

        public FloorDimensioningGroupPropertyGridViewModel(string name)
        {
            FloorDimensioningLayoutPropertyGridViewModel propertyGridVM = new FloorDimensioningLayoutPropertyGridViewModel(name);
            Init(propertyGridVM);
        }

        private void Init(FloorDimensioningLayoutPropertyGridViewModel propertyGridVM)
        {
            Label = Translate(21166, "Bemassung");
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            OnNewButtonClick += FloorDimensioningLayoutPropertyGridViewModel_OnNewButtonClick;

            _propertyGridVM = propertyGridVM;
            SnapIn = _propertyGridVM;
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
            OnNewButtonClick -= FloorDimensioningLayoutPropertyGridViewModel_OnNewButtonClick;

            if (_propertyGridVM != null)
            {
                _propertyGridVM.Dispose();
            }
        }

        /// <summary>
        /// Passes the enabled state on to the layout as well, so its rows follow the group.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            base.SetEnabled(value);
            if (_propertyGridVM != null)
            {
                _propertyGridVM.Enabled = value;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when no layout exists.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            IList<GridRowItemViewModel> items = null;
            if (_propertyGridVM != null)
            {
                items = _propertyGridVM.ListProperties();
            }

            return items;
        }

        /// <summary>
        /// With no layout there is nothing to write, so the save counts as successful.
        /// </summary>
        public bool SaveAsData(string name)
        {
            if (_propertyGridVM != null)
            {
                return _propertyGridVM.SaveAsData(name);
            }
            return true;
        }

        private void FloorDimensioningLayoutPropertyGridViewModel_OnNewButtonClick(object sender, EventArgs e)
        {
            if (_propertyGridVM != null)
            {
                _propertyGridVM.CreateNew();
            }
        }

        /// <summary>
        /// The single layout is wrapped in a one-item list so the row-id copy/paste helpers can be
        /// reused; SetCopyPasteValue applies values back through the same one-item shape.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            Dictionary<string,object> result = new List<object> { _propertyGridVM }.GetCopyPasteDictionaryWithRowIds() as Dictionary<string, object>;
            return result;
        }

        public override void SetCopyPasteValue(object value)
        {
            (value as Dictionary<string, object>).SetCopyPasteValuesWithRowIds(() => new List<object>() { _propertyGridVM });
        }
    }
}

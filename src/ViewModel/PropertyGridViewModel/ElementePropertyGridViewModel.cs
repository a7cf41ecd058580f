/*
 * Copies and pastes the group's Properties as a dictionary through the row-id helpers of
 * CopyPasteFunctionality, in both directions.
 */
using System.Collections.Generic;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using WPFFramework.ViewModel;


namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class ElementePropertyGridViewModel : GroupPropertyViewModel
    {
        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(Properties, null);
        }

        public override void SetCopyPasteValue(object value)
        {
            // A value that is not a Dictionary<string, object> becomes null through the as-cast
            // before the helper gets it. Properties is passed as a delegate, not as a fixed list.
            CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>, () => Properties, null);
        }
    }
}

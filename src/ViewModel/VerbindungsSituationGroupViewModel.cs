/*
 * Group row whose copy and paste act on a VerbindungssituationListeViewModel hosted as its SnapIn.
 */
using EnumShare;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Collections.Generic;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel
{
    public class VerbindungsSituationGroupViewModel : GroupWithUserControlPropertyViewModel
    {

        #region Functions

        public override object GetCopyPasteValue()
        {
            Dictionary<string, object> retval = null;

            // Returns null when SnapIn is of another type; otherwise the list view model becomes
            // the only row of a row-id dictionary.
            var verbindungListViewModel = SnapIn as VerbindungssituationListeViewModel;

            if (verbindungListViewModel != null)
            {
                var rows = new List<object>{
                    verbindungListViewModel
                };

                retval = CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(rows, null);
            }

            return retval;
        }

        public override void SetCopyPasteValue(object value)
        {
            var verbindungListViewModel = SnapIn as VerbindungssituationListeViewModel;

            if (verbindungListViewModel != null)
            {
                // A value that is not a Dictionary reaches the helper as null, and the row factory
                // always yields the same single list view model.
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(value as Dictionary<string, object>, () => new List<object>{
                verbindungListViewModel
                }, null);
            }
        }

        #endregion
    }
}

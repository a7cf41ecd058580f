/*
 * Extends the content host with a settable SelectedHierarchyItem that nothing here reads.
 */
using EnumShare;

namespace ElementManagerControl.ViewModel
{
    public class HistoryContentViewModel : ContentViewModel
    {
        public object SelectedHierarchyItem { get; set; }

        public HistoryContentViewModel()
            : base()
        {
        }
    }
}

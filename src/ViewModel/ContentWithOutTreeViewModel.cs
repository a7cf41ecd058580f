using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// An editor without a folder tree: it shows one record, e.g. the global settings that exist
    /// only once, and the ribbon bar's save stores it through Save.
    /// </summary>
    public abstract class ContentWithOutTreeViewModel : ContentBaseItemViewModel
    {
        protected ContentWithOutTreeViewModel()
        {
        }

        /// <summary>The grid that shows the record.</summary>
        public BasePropertyGridViewModel ContentSnapIn
        {
            get { return ContentViewModel; }
            set { ContentViewModel = value; }
        }

        /// <summary>Stores the record.</summary>
        public new virtual void Save()
        {
        }

        protected override bool SaveCommand(bool usePreviouslySelectedItemForComparisonWithLastLogItem = false, string defaultDataChangeLogText = null)
        {
            if (GetStatus().HasFlag(StatusFlags.DATA_WRITE_PROTECTED))
                return false;
            Save();
            ResetChangedState();
            return true;
        }
    }
}

/*
 * A group row that hosts an embedded view model, SnapIn, and folds that panel's state into its
 * own. The panel's changed flag and error state are combined with the group's. Existence of its
 * table rows decides whether the expand button shows. Deinitialize disposes the panel when it is
 * disposable and drops the reference.
 */
using System.Linq.Expressions;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class GroupWithUserControlPropertyViewModel : GroupPropertyViewModel
    {
        private ViewModelBase _snapIn;
        public ViewModelBase SnapIn
        {
            get { return _snapIn; }
            set { SetProperty(ref _snapIn, value, () => SnapIn); }
        }
        
        public virtual System.Collections.Generic.IEnumerable<GridRowItemViewModel> ListProperties()
        {
            // The base version yields an empty list; overrides supply real rows.
            return new System.Collections.Generic.List<GridRowItemViewModel>();
        }

        public virtual GridRowItemViewModel LastExpanded { get; set; }

        public GroupWithUserControlPropertyViewModel()
        {
            // Groups of this kind start collapsed.
            IsExpanded = false;
        }
        protected override void Deinitialize()
        {
            // Disposal happens only for the disposable base type; the reference is cleared either
            // way before the base cleanup runs.
            if (SnapIn is ViewModelBaseDisposable)
            {
                (SnapIn as ViewModelBaseDisposable).Dispose();
            }
            SnapIn = null;
            base.Deinitialize();
        }

        protected override bool GetDataChanged()
        {
            bool dataChanged = base.GetDataChanged();
            // The panel is asked only when the group itself reports no change, so a true from the
            // base wins.
            if (!dataChanged && SnapIn != null)
            {
                dataChanged = SnapIn.DataChanged;
            }
            return dataChanged;
        }

        protected override void SetChange(bool changed)
        {
            // The same flag is pushed to the panel, so resetting the group also resets the panel's
            // DataChanged.
            base.SetChange(changed);
            if(SnapIn != null)
                SnapIn.DataChanged = changed;
        }

        protected override void TableExpandClickCommandMethod(object prop)
        {
            // The group is always expanded; the rows are toggled only when the panel is a property
            // grid view model.
            IsExpanded = true;
            if (SnapIn is BasePropertyGridViewModel)
            {
                (SnapIn as BasePropertyGridViewModel).ToggleExpandingStateRows();
            }
        }
		public override bool ExistsRowItems()
		{
			var result = false;
			// True as soon as the panel implements the interface and returns a non-null
			// collection, even an empty one.
			if (SnapIn is IGridExpandedStateRows && (SnapIn as IGridExpandedStateRows).GetTableRowItems() != null)
			{
				result = true;
			}
			return result;
		}

        /// <summary>
        /// True when the embedded panel holds an invalid value.
        /// </summary>
        protected override bool GetIsError()
        {
            return base.GetIsError() || ((SnapIn as BasePropertyGridViewModel)?.IsError ?? false);
        }

        /// <summary>
        /// The header's button that expands the table rows shows only when the panel has rows.
        /// </summary>
        public virtual System.Windows.Visibility IsExpandButtonVisible
        {
            get { return ExistsRowItems() ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }
    }
}

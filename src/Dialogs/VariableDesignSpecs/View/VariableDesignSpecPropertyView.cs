/*
 * Wires up the variable design-spec grid: column handlers attached in the constructor, a persisted
 * layout and a default sort added once a VariablePropertyViewModel arrives as DataContext, and
 * grid events routed to the view model. Selection is copied into the view model's SelectedItems,
 * and double-clicking a row toggles its expansion. Deleting rows through the grid is always
 * blocked. Sorting is taken over by hand so that the StickyString column always stays the primary
 * key. Any other column is added as a secondary key, cycling through ascending, descending and
 * none.
 */
namespace ElementManagerControl.Dialogs.VariableDesignSpecs.View
{
    using ElementManagerControl.Dialogs.Variable.Lib;
    using ElementManagerControl.Dialogs.Variable.Services;
    using ElementManagerControl.Dialogs.Variable.ViewModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Telerik.Windows.Controls.GridView;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    using WPFFramework.ViewSettings;

    /// <summary>
    /// Interaction logic for VariableDesignSpecPropertyView.xaml
    /// </summary>
    public partial class VariableDesignSpecPropertyView : UserControl
    {
        /// <summary>
        /// The variable dialog model service
        /// </summary>
        private IVariableDialogModelService _variableDialogModelService;

        public IVariableDialogModelService VariableDialogModelService
        {
            get
            {
                // The first non-null DataContext that is an IVariableDialogModelService gets
                // cached here, so a later DataContext change is not picked up unless the setter
                // overwrites the field.
                if (this._variableDialogModelService == null)
                {
                    this._variableDialogModelService = this.DataContext as IVariableDialogModelService;
                }

                return this._variableDialogModelService;
            }
            set { this._variableDialogModelService = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableDesignSpecPropertyView"/> class.
        /// </summary>
        public VariableDesignSpecPropertyView()
        {
            this.InitializeComponent();
            // Each handler gets the view, the grid and its own column, so it can act on that
            // column in this view's grid.
            new VariableTypeColumnHandler().Init(this, this.VariableGrid, this.VariableTypeColumn);
            new VariableNameColumnHandler().Init(this, this.VariableGrid, this.VariableNameColumn);
            new VariableOptinfoColumnHandler().Init(this, this.VariableGrid, this.VariableOptinfoColumn);

            new IsInSpecColumnHandler().Init(this, this.VariableGrid, this.IsInSpecColumn);
            new SpecValueColumnHandler().Init(this, this.VariableGrid, this.SpecValueColumn);

            // Subscribed after InitializeComponent and the column handlers, so the grid and its
            // columns already exist when the first DataContext arrives.
            this.DataContextChanged += this.VariablePropertyView_DataContextChanged;
        }

        private void VariablePropertyView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext is VariablePropertyViewModel)
            {
                // Layout persistence is keyed by this view's type name, so each view keeps its own
                // saved grid settings.
                new RadTreeListViewSettings(this.VariableGrid, nameof(VariableDesignSpecPropertyView), Properties.Settings.Default).Attach(this);
                // Starts the grid sorted by StickyString descending, the same primary key the
                // Sorting handler keeps on every click.
                this.VariableGrid.SortDescriptors.Add(new ColumnSortDescriptor() { Column = this.VariableGrid.Columns["StickyString"], SortDirection = System.ComponentModel.ListSortDirection.Descending } );
            }
        }

        /// <summary>
        /// Handles the Deleting event of the VariableGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telerik.Windows.Controls.GridViewDeletingEventArgs"/> instance containing the event data.</param>
        private void VariableGrid_Deleting(object sender, Telerik.Windows.Controls.GridViewDeletingEventArgs e)
        {
            // Cancels every delete request from the grid; rows are only changed through the view
            // model.
            e.Cancel = true;
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the VariableGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void VariableGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (((FrameworkElement)e.OriginalSource).DataContext is IFolderItem folderItem)
            {
                // Toggles the folder item under the click, whichever column or cell element
                // received it.
                folderItem.IsExpanded = !folderItem.IsExpanded;
            }
        }

        /// <summary>
        /// Handles the AddingNewDataItem event of the VariableGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="GridViewAddingNewEventArgs"/> instance containing the event data.</param>
        private void VariableGrid_AddingNewDataItem(object sender, GridViewAddingNewEventArgs e)
        {
            GridViewDataControl grid = e.OwnerGridViewItemsControl;
            // Moves the current column to the first column, so editing a newly added row starts
            // there.
            grid.CurrentColumn = grid.Columns[0];
        }

        private void VariableGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (this.DataContext is VariablePropertyViewModel vm)
            {
                // Passes a fresh collection copied from the grid's selection, so later grid
                // changes do not alter the list the view model holds.
                vm.SelectedItems = new System.Collections.ObjectModel.Collection<IFolderItem>(this.VariableGrid.SelectedItems.Cast<IFolderItem>().ToList());
            }
        }

        private void VariableGrid_Sorting(object sender, Telerik.Windows.Controls.GridViewSortingEventArgs e)
        {
            // Sorting is only managed when the items come from a ListCollectionView; for any other
            // source the click is cancelled and the order stays as it is.
            if (e.DataControl.ItemsSource as System.Windows.Data.ListCollectionView == null)
            {
                e.Cancel = true;
                return;
            }

            // The click cycles the column from descending to none, from none to ascending, and
            // from ascending (the else branch) to descending. StickyString descending is always
            // re-added first, so the clicked column only orders rows within the same StickyString
            // value.
            if (e.OldSortingState == Telerik.Windows.Controls.SortingState.Descending)
            {
                // we set the NewSortingState property to Telerik.Windows.Controls.SortingState.None so that the GridView doesn't have to sort the column
                e.NewSortingState = Telerik.Windows.Controls.SortingState.None;
                e.DataControl.SortDescriptors.Clear();
                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor() { Column = e.DataControl.Columns["StickyString"], SortDirection = System.ComponentModel.ListSortDirection.Descending });

            } else if (e.OldSortingState == Telerik.Windows.Controls.SortingState.None)
            {
                e.NewSortingState = Telerik.Windows.Controls.SortingState.Ascending;
                e.DataControl.SortDescriptors.Clear();
                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor() { Column = e.DataControl.Columns["StickyString"], SortDirection = System.ComponentModel.ListSortDirection.Descending });
                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor() { Column = e.Column, SortDirection = System.ComponentModel.ListSortDirection.Ascending });
            }
            else
            {
                e.NewSortingState = Telerik.Windows.Controls.SortingState.Descending;
                e.DataControl.SortDescriptors.Clear();
                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor() { Column = e.DataControl.Columns["StickyString"], SortDirection = System.ComponentModel.ListSortDirection.Descending });
                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor() { Column = e.Column, SortDirection = System.ComponentModel.ListSortDirection.Descending });
            }

            // The grid's own sorting is cancelled because the descriptors set above already define
            // the order.
            e.Cancel = true;
        }
    }
}

/*
 * Code-behind for a Telerik tree list of variable items. Construction wires three column handlers.
 * Once the data context becomes a VariablePropertyViewModel, it attaches saved view settings and
 * sorts by "StickyString" descending. Handlers block row deletion, toggle expansion of a
 * double-clicked folder item, put the current column on the first column for a new item, and copy
 * the selection into the view model. Sorting replaces the grid's own cycle: each click rebuilds
 * the descriptors with "StickyString" descending first, then the clicked column ascending,
 * descending or not at all, and cancels the grid's default handling.
 */
using ElementManagerControl.Dialogs.Variable.Services;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using WPFFramework.ViewModel.FolderTree.Constraints;
using System.Collections.ObjectModel;
using System.Linq;
using Telerik.Windows.Data;
using ElementManagerControl.Dialogs.Variable.Lib;

namespace ElementManagerControl.View.Content.Basisdaten.PropertyGridElements
{
    /// <summary>
    /// Interaktionslogik für VariablesListTreeView.xaml
    /// </summary>
    public partial class VariablesListTreeView
    {
        /// <summary>
        /// Backing field, filled lazily from DataContext on the first read unless a value was set.
        /// </summary>
        private IVariableDialogModelService _variableDialogModelService;

        /// <summary>
        /// Property for VariableDialogModelService
        /// </summary>
        public IVariableDialogModelService VariableDialogModelService
        {
            get
            {
                // Only a null field triggers the lookup, so a cached service is kept even if
                // DataContext later changes; a DataContext that is not an
                // IVariableDialogModelService yields null and the lookup repeats on the next read.
                if (_variableDialogModelService == null)
                {
                    _variableDialogModelService = this.DataContext as IVariableDialogModelService;
                }

                return _variableDialogModelService;
            }
            set { _variableDialogModelService = value; }
        }

        public VariablesListTreeView()
        {
            InitializeComponent();

            // Each handler is given this view, the grid and its own column.
            new VariableTypeColumnHandler().Init(this, VariableGrid, VariableTypeColumn);
            new VariableNameColumnHandler().Init(this, VariableGrid, VariableNameColumn);
            new VariableOptinfoColumnHandler().Init(this, VariableGrid, VariableOptinfoColumn);
            
            // Settings and the initial sort wait for the data context, because they apply only to
            // one view model type.
            DataContextChanged += VariablePropertyView_DataContextChanged;
        }

        void VariablePropertyView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Other data context types leave the grid without saved settings and without the
            // initial sort.
            if (DataContext is Dialogs.Variable.ViewModel.VariablePropertyViewModel)
            {
                // Column layout is stored in the application settings under the key
                // "VariablesListTreeView".
                new WPFFramework.ViewSettings.RadTreeListViewSettings(VariableGrid, "VariablesListTreeView", Properties.Settings.Default).Attach(this);

                VariableGrid.SortDescriptors.Add(new ColumnSortDescriptor { Column = VariableGrid.Columns["StickyString"], SortDirection = System.ComponentModel.ListSortDirection.Descending });
            }
        }

        private void VariableGrid_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            // Cancelling every deleting event means the grid's own delete never removes a row.
            e.Cancel = true;
        }

        /// <summary>
        /// Erweitere/schließe einen Zweig auf den man doppelklickt
        /// </summary>
        private void VariableGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicks on elements whose data is not an IFolderItem, such as headers or empty space,
            // change nothing.
            var row = ((FrameworkElement)e.OriginalSource).DataContext as IFolderItem;

            if (row != null)
            {
                row.IsExpanded = !row.IsExpanded;
            }
        }

        private void VariableGrid_AddingNewDataItem(object sender, GridViewAddingNewEventArgs e)
        {
            var dataControl = e.OwnerGridViewItemsControl;

            // Editing of a new row starts in the first column.
            dataControl.CurrentColumn = dataControl.Columns[0];
        }

        private void VariableGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            var vm = DataContext as Dialogs.Variable.ViewModel.VariablePropertyViewModel;

            if (vm != null)
            {
                // A new collection is built on each change, so the view model holds a copy rather
                // than the grid's live selection.
                vm.SelectedItems = new Collection<IFolderItem>(VariableGrid.SelectedItems.Cast<IFolderItem>().ToList());
            }
        }

        private void VariableGrid_Sorting(object sender, GridViewSortingEventArgs e)
        {
            // Without an items source there is nothing to sort, so the click is cancelled and the
            // descriptors are left unchanged.
            if ((System.Windows.Data.ListCollectionView)e.DataControl.ItemsSource == null)
            {
                e.Cancel = true;
                return;
            }

            // Example on an unsorted grid: the first click on Name gives [StickyString desc, Name
            // asc], the second gives [StickyString desc, Name desc], and the third gives
            // [StickyString desc].
            if (e.OldSortingState == Telerik.Windows.Controls.SortingState.Descending)
            {
                // Descending -> None: the header shows no arrow and only the sticky sort remains.
                e.NewSortingState = Telerik.Windows.Controls.SortingState.None;
                // Clearing first drops any sort on another column, so at most one user column
                // sorts at a time, after StickyString.
                e.DataControl.SortDescriptors.Clear();

                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor
                {
                    Column = e.DataControl.Columns["StickyString"],
                    SortDirection = System.ComponentModel.ListSortDirection.Descending
                });
            }
            else if (e.OldSortingState == Telerik.Windows.Controls.SortingState.None)
            {
                // None -> Ascending: the header shows ascending and the column is added
                // ascending.
                e.NewSortingState = Telerik.Windows.Controls.SortingState.Ascending;
                e.DataControl.SortDescriptors.Clear();

                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor
                {
                    Column = e.DataControl.Columns["StickyString"],
                    SortDirection = System.ComponentModel.ListSortDirection.Descending
                });

                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor
                {
                    Column = e.Column,
                    SortDirection = System.ComponentModel.ListSortDirection.Ascending
                });
            }
            else
            {
                // Ascending -> Descending: the header shows descending and the column is added
                // descending.
                e.NewSortingState = Telerik.Windows.Controls.SortingState.Descending;
                e.DataControl.SortDescriptors.Clear();

                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor
                {
                    Column = e.DataControl.Columns["StickyString"],
                    SortDirection = System.ComponentModel.ListSortDirection.Descending
                });

                e.DataControl.SortDescriptors.Add(new ColumnSortDescriptor
                {
                    Column = e.Column,
                    SortDirection = System.ComponentModel.ListSortDirection.Descending
                });
            }

            // Cancelling keeps the grid from applying its default sort on top of the descriptors
            // set above.
            e.Cancel = true;
        }
    }
}

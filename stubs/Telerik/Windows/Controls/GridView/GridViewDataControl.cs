// Stand-in for Telerik.Windows.Controls.GridView.GridViewDataControl: the grid base of RadGridView and RadTreeListView, a WPF DataGrid with the Telerik events, columns by unique name, sort descriptors and the Delete command.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : DataGrid
    {
        private GridViewColumnCollection _columns;

        static GridViewDataControl()
        {
            CommandManager.RegisterClassCommandBinding(typeof(GridViewDataControl), new CommandBinding(RadGridViewCommands.Delete, OnDeleteCommand));
        }

        public GridViewDataControl()
        {
            SortDescriptors = new SortDescriptorCollection();
            SortDescriptors.CollectionChanged += SortDescriptors_CollectionChanged;
        }

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;

        public new event EventHandler<GridViewSortingEventArgs> Sorting;

        public new event EventHandler<GridViewBeginningEditRoutedEventArgs> BeginningEdit;

        public event EventHandler<GridViewDeletingEventArgs> Deleting;

        public event EventHandler<GridViewCellEditEndedEventArgs> CellEditEnded;

        public event EventHandler DataLoaded;

        public event EventHandler<GridViewAddingNewEventArgs> AddingNewDataItem;

        /// <summary>Raised by the column filter of the Telerik grid; the DataGrid has no column filter, so it is never raised.</summary>
        public event EventHandler<GridViewDistinctValuesLoadingEventArgs> DistinctValuesLoading;

        public new GridViewColumnCollection Columns
        {
            get { return _columns ?? (_columns = new GridViewColumnCollection(base.Columns)); }
        }

        public SortDescriptorCollection SortDescriptors { get; }

        /// <summary>Reads the items again from the items source.</summary>
        public void Rebind()
        {
            Items.Refresh();
        }

        public void ScrollIntoView(object item, bool expandItem)
        {
            // expandItem is ignored here, unlike Telerik, where it also expands the hierarchy to
            // show the item.
            ScrollIntoView(item);
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            DataLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnAddingNewItem(AddingNewItemEventArgs e)
        {
            AddingNewDataItem?.Invoke(this, new GridViewAddingNewEventArgs(this));
            base.OnAddingNewItem(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // The arguments carry no added or removed items here, unlike Telerik's, which list the
            // rows that joined and left the selection.
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs());
        }

        protected override void OnSorting(DataGridSortingEventArgs eventArgs)
        {
            var oldState = eventArgs.Column.SortDirection == null ? SortingState.None
                : eventArgs.Column.SortDirection == ListSortDirection.Ascending ? SortingState.Ascending : SortingState.Descending;
            var args = new GridViewSortingEventArgs(this, eventArgs.Column, oldState);
            Sorting?.Invoke(this, args);
            if (args.Cancel)
            {
                eventArgs.Handled = true;
                return;
            }
            base.OnSorting(eventArgs);
        }

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            var args = new GridViewBeginningEditRoutedEventArgs(new GridViewCell(e.Row.Item, e.Column as GridViewColumn));
            BeginningEdit?.Invoke(this, args);
            e.Cancel |= args.Cancel;
            base.OnBeginningEdit(e);
        }

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            base.OnCellEditEnding(e);
            if (!e.Cancel)
            {
                // These arguments are empty, unlike Telerik's, which give the edited cell, its old
                // and new data and the edit action.
                CellEditEnded?.Invoke(this, new GridViewCellEditEndedEventArgs());
            }
        }

        /// <summary>The DataGrid's own delete (the Delete key) asks Deleting first.</summary>
        protected override void OnExecutedDelete(ExecutedRoutedEventArgs e)
        {
            if (!IsDeletingAllowed())
            {
                e.Handled = true;
                return;
            }
            base.OnExecutedDelete(e);
        }

        /// <summary>RadGridViewCommands.Delete removes the row given as parameter, else the selected rows.</summary>
        private static void OnDeleteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            var grid = (GridViewDataControl)sender;
            List<object> items = e.Parameter != null ? new List<object> { e.Parameter } : grid.SelectedItems.Cast<object>().ToList();
            e.Handled = true;
            if (!grid.IsDeletingAllowed())
            {
                return;
            }
            IEditableCollectionView view = grid.Items;
            foreach (var item in items)
            {
                if (view.CanRemove)
                {
                    view.Remove(item);
                }
            }
        }

        private bool IsDeletingAllowed()
        {
            var args = new GridViewDeletingEventArgs();
            // The arguments name no rows here, unlike Telerik's, whose Items lists the rows about
            // to be deleted.
            Deleting?.Invoke(this, args);
            return !args.Cancel;
        }

        private void SortDescriptors_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Items.SortDescriptions.Clear();
            foreach (var descriptor in SortDescriptors)
            {
                var path = string.IsNullOrEmpty(descriptor.Column?.SortMemberPath) ? (descriptor.Column as GridViewColumn)?.UniqueName : descriptor.Column.SortMemberPath;
                if (!string.IsNullOrEmpty(path))
                {
                    Items.SortDescriptions.Add(new SortDescription(path, descriptor.SortDirection));
                }
            }
        }
    }
}

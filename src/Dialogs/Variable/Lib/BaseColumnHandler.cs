/*
 * Supplies the distinct-value filter list for one column of a Telerik tree list grid. Init wires
 * the handler to a control, grid and column. Each DistinctValuesLoading event for that column is
 * then answered with values a subclass builds from the grid's items source. When the control
 * unloads, the handler unsubscribes from both events and drops its references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace ElementManagerControl.Dialogs.Variable.Lib
{
    public abstract class BaseColumnHandler : IDisposable
    {
        protected UserControl _ctrl;
        protected RadTreeListView _grid;
        protected GridViewDataColumn _column;
        private HelperClassen.IimosDataList _imosDataList;
        private bool _disposed;

        protected abstract IEnumerable<string> CreateFilter(IEnumerable items);

        public HelperClassen.IimosDataList ImosDataList
        {
            // Resolved through the service locator on first access and cached, so later reads
            // return the same instance.
            get { return _imosDataList ?? (_imosDataList = imos.MVVMHelper.ServiceLocator.Resolve<HelperClassen.IimosDataList>()); }
        }

        public BaseColumnHandler Init(UserControl ctrl, RadTreeListView grid, GridViewDataColumn column)
        {
            _ctrl = ctrl;
            _grid = grid;
            _column = column;
            // The event fires for every column of the grid, so the handler checks the column
            // before answering.
            grid.DistinctValuesLoading += grid_DistinctValuesLoading;
            ctrl.Unloaded += ctrl_Unloaded;
            return this;
        }

        private void grid_DistinctValuesLoading(object sender, GridViewDistinctValuesLoadingEventArgs e)
        {
            if (e.Column == _column)
            {
                // If the items source is not IEnumerable, CreateFilter receives null.
                e.ItemsSource = CreateFilter(((RadTreeListView)sender).ItemsSource as IEnumerable);
            }
        }

        protected void Walk<T>(IEnumerable items, Action<T> fn)
        {
            // ToList copies the items first, so fn can change the source collection during the
            // walk; Cast throws if an item is not a T.
            foreach (var item in items.Cast<T>().ToList())
            {
                fn(item);
            }
        }

        private void ctrl_Unloaded(object sender, RoutedEventArgs e)
        {
            Dispose();
        }

        ~BaseColumnHandler()
        {
            // Passes false, so the finalizer leaves event handlers and fields untouched.
            Dispose(false);
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                // Set after cleanup, so a second Unloaded event or explicit call does nothing.
                _disposed = true;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing both handlers drops the references the control and grid hold to this
                // handler.
                _ctrl.Unloaded -= ctrl_Unloaded;
                _grid.DistinctValuesLoading -= grid_DistinctValuesLoading;

                _ctrl = null;
                _grid = null;
                _column = null;
            }
        }
    }
}

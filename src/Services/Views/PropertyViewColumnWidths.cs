/*
 * Keeps a grid's value column width in step with IGridColumnSizeChange messages from a message
 * broker. Init stores the control, grid and column and hooks the control's Loaded and Unloaded
 * events. Loading registers SizeRefresh with the broker, and unloading disposes the instance,
 * which unregisters the receiver, unhooks both events and drops the stored references.
 */
using ElementManagerControl.Services.Message;
using imos.Base;
using imos.MVVMHelper;
using System;
using System.Windows.Controls;

namespace ElementManagerControl.Services.Views
{
    /// <summary>
    /// Dynamically update column widths in attached PropertyView
    /// </summary>
    public class PropertyViewColumnWidths : IDisposable
    {
        private UserControl _ctrl = null;
        private Grid _grid = null;
        private ColumnDefinition _valueColumnDefinition = null;

        private IMessageBroker _messageBroker = null;
        /// <summary>
        /// Resolved lazily through ServiceLocator on first access; if resolution fails the field
        /// stays null and every later access tries again.
        /// </summary>
        public IMessageBroker MessageBroker
        {
            get
            {
                if (_messageBroker == null)
                {
                    ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
                }
                return _messageBroker;
            }
        }

        /// <summary>
        /// Returns this so the call can be chained after construction; nothing is subscribed until
        /// the control raises Loaded.
        /// </summary>
        public PropertyViewColumnWidths Init(UserControl ctrl, Grid grid, ColumnDefinition valueColumnDefinition)
        {
            _ctrl = ctrl;
            _grid = grid;
            _valueColumnDefinition = valueColumnDefinition;

            ctrl.Loaded += ctrl_Loaded;
            ctrl.Unloaded += ctrl_Unloaded;
            return this;
        }

        private void ctrl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Dispose();
        }

        private void ctrl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBroker != null)
            {
                MessageBroker.AddReceiver<IGridColumnSizeChange>(SizeRefresh);
            }
        }

        /// <summary>
        /// Casts the message to the concrete GridColumnSizeChange, so any other implementation of
        /// the interface would fail the cast.
        /// </summary>
        private void SizeRefresh(IGridColumnSizeChange elem)
        {
            if (elem != null)
            {
                var val = ((GridColumnSizeChange)elem);
                if (_grid != null)
                {
                    if (_valueColumnDefinition != null)
                    {
                        // Skipping equal widths avoids a needless layout pass for repeated
                        // messages.
                        if (_valueColumnDefinition.Width != val.ActialWidth)
                        {
                            _valueColumnDefinition.Width = ((GridColumnSizeChange)elem).ActialWidth;
                            // A width below 10 is still applied; it is only logged.
                            if (_valueColumnDefinition.Width.Value < 10)
                            {
                                imosLogging.Log(CoderE.UI, SeverityE.Minor, string.Format("PropertyViewColumnWidth.SizeRefresh(): The column is to small {0}", _valueColumnDefinition.Width.Value));
                            }
                            _grid.UpdateLayout();
                        }
                    }
                }
            }
        }

        ~PropertyViewColumnWidths()
        {
            Dispose(false);
        }

        bool _disposed = false;
        /// <summary>
        /// The flag makes repeated calls no-ops; since the Loaded handler is removed, reloading the
        /// control does not subscribe again.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                _disposed = true;
            }
        }

        /// <summary>
        /// The finalizer passes false, so that path releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (MessageBroker != null)
                {
                    MessageBroker.RemoveReceiver<IGridColumnSizeChange>(SizeRefresh);

                }

                _ctrl.Loaded -= ctrl_Loaded;
                _ctrl.Unloaded -= ctrl_Unloaded;

                _ctrl = null;
                _grid = null;
                _valueColumnDefinition = null;
            }
        }
    }
}

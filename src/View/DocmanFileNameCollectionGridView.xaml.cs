/*
 * Code-behind for the file name grid. A file name rebind message from the broker is received only
 * between Loaded and Unloaded; it commits any open edit and reloads ProgNameGrid. A button click
 * cancels any edit and runs the grid's delete command.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using imos.MVVMHelper;

using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.View
    {
    public partial class DocmanFileNameCollectionGridView : UserControl
        {
        IMessageBroker _messageBroker;
        public DocmanFileNameCollectionGridView()
            {
            this.InitializeComponent();

            // If this leaves the field null, no receivers are added.
            ServiceLocator.TryResolve(out _messageBroker);

            if (_messageBroker != null)
                {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.IDocmanFileNameGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.IDocmanFileNameGridRebindMessage>(RebindGrid);
                }
            }

        private void RebindGrid(ElementManagerControl.ViewModel.PropertyGridViewModel.IDocmanFileNameGridRebindMessage message)
            {
            // Commit comes before Rebind, so an unfinished cell edit is kept rather than dropped
            // by the reload.
            ProgNameGrid.CommitEdit();
            ProgNameGrid.Rebind();
            }

        private void Button_Click(object sender, RoutedEventArgs e)
            {
            ProgNameGrid.CancelEdit();
            // Only a click whose source is a Button runs the delete, passing that button's
            // CommandParameter.
            var button = e.Source as Button;
            if (button != null)
                {
                var command = RadGridViewCommands.Delete;
                if (command != null) command.Execute(button.CommandParameter);
                }
            }
        }
    }

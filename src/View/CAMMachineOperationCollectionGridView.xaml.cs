using imos.MVVMHelper;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMMachineOperationCollectionGridView.xaml
    /// </summary>
    public partial class CAMMachineOperationCollectionGridView : UserControl
    {
        /// <summary>
        /// The _message broker
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAMMachineOperationCollectionGridView"/> class.
        /// </summary>
        public CAMMachineOperationCollectionGridView()
        {
            InitializeComponent();

            // Without a resolved broker no receiver is registered, so this grid is never rebound
            // by notification.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ViewModel.PropertyGridViewModel.ICAMMachineOperationGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ViewModel.PropertyGridViewModel.ICAMMachineOperationGridRebindMessage>(RebindGrid);
            }
        }

        /// <summary>
        /// Rebinds the grid.
        /// </summary>
        /// <param name="message">The message.</param>
        private void RebindGrid(ViewModel.PropertyGridViewModel.ICAMMachineOperationGridRebindMessage message)
        {
            // Commit the pending edit before rebinding, otherwise the in-progress cell value would
            // be lost.
            this.OperationGrid.CommitEdit();
            this.OperationGrid.Rebind();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Drop the current edit first so deletion does not act on a row still in edit mode.
            this.OperationGrid.CancelEdit();

            Button obj = e.Source as Button;
            // Delete uses the clicked button's CommandParameter as the row; non-button sources are
            // ignored.
            if (obj != null) RadGridViewCommands.Delete?.Execute(obj.CommandParameter);
        }
    }
}

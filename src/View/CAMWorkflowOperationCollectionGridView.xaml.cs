using imos.MVVMHelper;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMWorkflowOperationCollectionGridView.xaml
    /// </summary>
    public partial class CAMWorkflowOperationCollectionGridView : UserControl
    {
        /// <summary>
        /// The _message broker
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAMWorkflowOperationCollectionGridView"/> class.
        /// </summary>
        public CAMWorkflowOperationCollectionGridView()
        {
            InitializeComponent();

            // Without a resolved broker this grid gets no rebind notifications.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ViewModel.PropertyGridViewModel.ICAMWorkflowOperationGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ViewModel.PropertyGridViewModel.ICAMWorkflowOperationGridRebindMessage>(RebindGrid);
            }
        }

        /// <summary>
        /// Rebinds the grid.
        /// </summary>
        /// <param name="message">The message.</param>
        private void RebindGrid(ViewModel.PropertyGridViewModel.ICAMWorkflowOperationGridRebindMessage message)
        {
            // Commit the pending edit before rebinding so a half-typed value is not lost.
            this.OperationGrid.CommitEdit();
            this.OperationGrid.Rebind();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancel the edit first so deleting does not leave the grid editing a vanished row.
            this.OperationGrid.CancelEdit();

            Button obj = e.Source as Button;
            // The row to delete comes from the clicked button's CommandParameter; other sources
            // are ignored.
            if (obj != null) RadGridViewCommands.Delete?.Execute(obj.CommandParameter);
        }
    }
}

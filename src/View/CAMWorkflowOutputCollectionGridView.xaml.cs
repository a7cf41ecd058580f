using imos.MVVMHelper;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMWorkflowOutputCollectionGridView.xaml
    /// </summary>
    public partial class CAMWorkflowOutputCollectionGridView : UserControl
    {
        /// <summary>
        /// The _message broker
        /// </summary>
        private IMessageBroker _messageBroker;
        /// <summary>
        /// Initializes a new instance of the <see cref="CAMWorkflowOutputCollectionGridView"/> class.
        /// </summary>
        public CAMWorkflowOutputCollectionGridView()
        {
            InitializeComponent();

            // If the broker cannot be resolved no receiver is registered and the grid never
            // rebinds on notification.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ViewModel.PropertyGridViewModel.ICAMWorkflowOutputGridRebindMessage>(GridRebind);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ViewModel.PropertyGridViewModel.ICAMWorkflowOutputGridRebindMessage>(GridRebind);
            }
        }

        /// <summary>
        /// Grids the rebind.
        /// </summary>
        /// <param name="message">The message.</param>
        private void GridRebind(ViewModel.PropertyGridViewModel.ICAMWorkflowOutputGridRebindMessage message)
        {
            // Commit any open edit before rebinding so the entered value is not discarded.
            this.OutputGrid.CommitEdit();
            this.OutputGrid.Rebind();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancel the edit before deleting so the grid is not editing the row being removed.
            this.OutputGrid.CancelEdit();

            Button obj = e.Source as Button;
            // The clicked button's CommandParameter identifies the row; non-button sources do
            // nothing.
            if (obj != null) RadGridViewCommands.Delete?.Execute(obj.CommandParameter);
        }
    }
}

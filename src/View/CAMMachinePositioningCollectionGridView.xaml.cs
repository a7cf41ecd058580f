using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMMachinePositioningCollectionGridView.xaml
    /// </summary>
    public partial class CAMMachinePositioningCollectionGridView : UserControl
    {
        /// <summary>
        /// The _message broker
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAMMachinePositioningCollectionGridView"/> class.
        /// </summary>
        public CAMMachinePositioningCollectionGridView()
        {
            InitializeComponent();

            // If no broker resolves, rebind notifications are simply not received and the grid
            // keeps its binding.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ViewModel.PropertyGridViewModel.ICAMMachinePositioningGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ViewModel.PropertyGridViewModel.ICAMMachinePositioningGridRebindMessage>(RebindGrid);
            }
        }

        /// <summary>
        /// Rebinds the grid.
        /// </summary>
        /// <param name="message">The message.</param>
        private void RebindGrid(ICAMMachinePositioningGridRebindMessage message)
        {
            // Commit first so an edit in progress survives the rebind instead of being thrown
            // away.
            this.OperationGrid.CommitEdit();
            this.OperationGrid.Rebind();
        }
    }
}

using imos.MVVMHelper;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMMachineProgramNameCollectionGridView.xaml
    /// </summary>
    public partial class CAMMachineProgramNameCollectionGridView : UserControl
    {
        /// <summary>
        /// The _message broker
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAMMachineProgramNameCollectionGridView"/> class.
        /// </summary>
        public CAMMachineProgramNameCollectionGridView()
        {
            InitializeComponent();
            
            // The broker may be absent; then no receiver is added and notifications never refresh
            // this grid.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ViewModel.PropertyGridViewModel.ICAMMachineProgramNameGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ViewModel.PropertyGridViewModel.ICAMMachineProgramNameGridRebindMessage>(RebindGrid);
            }
        }

        /// <summary>
        /// Rebinds the grid.
        /// </summary>
        /// <param name="message">The message.</param>
        private void RebindGrid(ViewModel.PropertyGridViewModel.ICAMMachineProgramNameGridRebindMessage message)
        {
            // Commit the open edit before rebinding so the user's unfinished input is kept.
            this.ProgNameGrid.CommitEdit();
            this.ProgNameGrid.Rebind();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancel editing before deletion so the grid does not keep editing a removed row.
            this.ProgNameGrid.CancelEdit();

            Button obj = e.Source as Button;
            // The clicked button's CommandParameter selects the row to delete; other sources do
            // nothing.
            if (obj != null) RadGridViewCommands.Delete?.Execute(obj.CommandParameter);
        }       
    }
}

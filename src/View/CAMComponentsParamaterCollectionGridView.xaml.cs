using imos.MVVMHelper;
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMComponentsParamaterCollectionGridView.xaml
    /// </summary>
    public partial class CAMComponentsParamaterCollectionGridView : UserControl
    {
        /// <summary>
        /// The _message broker
        /// </summary>
        private IMessageBroker _messageBroker;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAMComponentsParamaterCollectionGridView"/> class.
        /// </summary>
        public CAMComponentsParamaterCollectionGridView()
        {
            InitializeComponent();

            // The broker is optional; when it cannot be resolved the grid never rebinds on
            // notification and stays as first bound.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ViewModel.PropertyGridViewModel.ICAMComponentsParamaterGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ViewModel.PropertyGridViewModel.ICAMComponentsParamaterGridRebindMessage>(RebindGrid);
            }
        }

        /// <summary>
        /// Rebinds the grid.
        /// </summary>
        /// <param name="message">The message.</param>
        private void RebindGrid(ViewModel.PropertyGridViewModel.ICAMComponentsParamaterGridRebindMessage message)
        {
            // Commit any open cell edit first so the rebind does not discard a value the user is
            // still typing.
            this.PropertyGridView.CommitEdit();
            this.PropertyGridView.Rebind();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancel the open edit before deleting, so the grid is not left editing a row that is
            // being removed.
            this.PropertyGridView.CancelEdit();

            Button obj = e.Source as Button;
            // The button's CommandParameter names the row to delete; a click whose source is not a
            // Button does nothing.
            if (obj != null) RadGridViewCommands.Delete?.Execute(obj.CommandParameter);
        }
    }
}

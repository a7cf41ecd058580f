/*
 * Code-behind for the step grid. While the view is loaded, it receives step rebind messages from
 * the broker, and each one commits any open edit and reloads the grid. A delete button's click
 * cancels any edit, then runs the grid's delete command with the button's CommandParameter.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMWorkflowStepCollectionGridView.xaml
    /// </summary>
    public partial class CAMWorkflowStepCollectionGridView : UserControl
    {
        IMessageBroker _messageBroker;
        public CAMWorkflowStepCollectionGridView()
        {
            this.InitializeComponent();

            // With no broker resolved, the view subscribes to nothing.
            ServiceLocator.TryResolve(out _messageBroker);
            
            if(_messageBroker != null )
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowStepGridRebindMessage>(GridRebind);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowStepGridRebindMessage>(GridRebind);
            }
        }

        

        private void GridRebind(ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowStepGridRebindMessage message)
        {
            // Committing before Rebind keeps a pending cell edit from being lost when the rows are
            // reloaded.
            PropertyGridView.CommitEdit();
            PropertyGridView.Rebind();

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The edit is cancelled first, so the grid is out of edit mode before the row is
            // deleted.
            PropertyGridView.CancelEdit();
            var button = e.Source as Button;
            if (button != null)
            {
                var command = RadGridViewCommands.Delete;
                if (command != null) command.Execute(button.CommandParameter);
            }
        }
    }
}

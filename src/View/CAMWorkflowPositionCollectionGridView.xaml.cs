/*
 * Code-behind for the position grid, driven by broker messages. A rebind message commits any open
 * edit and reloads the grid. A select message selects the given item and opens its row details.
 * Receivers are registered only while the view is loaded. A delete button cancels any edit before
 * running the grid's delete command.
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
    /// Interaction logic for CAMWorkflowPositionCollectionGridView.xaml
    /// </summary>
    public partial class CAMWorkflowPositionCollectionGridView : UserControl
    {
        IMessageBroker _messageBroker;
        public CAMWorkflowPositionCollectionGridView()
        {
            this.InitializeComponent();

            // If no broker is resolved, the field stays null and the view receives no messages.
            ServiceLocator.TryResolve(out _messageBroker);
            
            if(_messageBroker != null )
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again gets the messages again.
                Loaded += (s, e) =>
                {
                    _messageBroker.AddReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositionGridRebindMessage>(GridRebind);
                    _messageBroker.AddReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositionItemSelectAndExpandedMessage>(SelectAndExpand);
                };
                Unloaded += (s, e) =>
                {
                    _messageBroker.RemoveReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositionGridRebindMessage>(GridRebind);
                    _messageBroker.RemoveReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositionItemSelectAndExpandedMessage>(SelectAndExpand);
                };
            }
        }

        private void GridRebind(ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositionGridRebindMessage message)
        {
            // Committing first writes a pending cell edit back before Rebind reloads the rows, so
            // the edit is not lost.
            PositionGrid.CommitEdit();
            PositionGrid.Rebind();

        }

        private void SelectAndExpand(ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositionItemSelectAndExpandedMessage item)
        {
            PositionGrid.SelectedItem = item.SelectedItem;
            // ContainerFromItem returns null when no row container has been generated for the
            // item, for example when it is out of view; then the item is only selected and its
            // details stay as they were.
            GridViewRow _row = PositionGrid.ItemContainerGenerator.ContainerFromItem(item.SelectedItem) as GridViewRow;

            if (_row != null)
            {

                _row.DetailsVisibility = Visibility.Visible;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The open edit is cancelled rather than committed, so the grid leaves edit mode
            // before the delete runs. A click whose source is not a Button does nothing more.
            PositionGrid.CancelEdit();
            var button = e.Source as Button;
            if (button != null)
            {
                var command = RadGridViewCommands.Delete;
                if (command != null) command.Execute(button.CommandParameter);
            }
        }
    }
}

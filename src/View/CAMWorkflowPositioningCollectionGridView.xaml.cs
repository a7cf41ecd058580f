using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using imos.MVVMHelper;
using ElementManagerControl.ViewModel.PropertyGridViewModel;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMWorkflowPositioningCollectionGridView.xaml
    /// </summary>
    public partial class CAMWorkflowPositioningCollectionGridView : UserControl
    {
        /// <summary>
        /// Stays null without a registered broker, in which case rebind messages are never
        /// received.
        /// </summary>
        IMessageBroker _messageBroker;
        public CAMWorkflowPositioningCollectionGridView()
        {
            this.InitializeComponent();

            ServiceLocator.TryResolve(out _messageBroker);
            
            if(_messageBroker != null )
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositioningGridRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositioningGridRebindMessage>(RebindGrid);
            }
        }

        

        /// <summary>
        /// Commit before Rebind so an unfinished cell edit is written to the source instead of
        /// being lost.
        /// </summary>
        private void RebindGrid(ElementManagerControl.ViewModel.PropertyGridViewModel.ICAMWorkflowPositioningGridRebindMessage message)
        {
            OperationGrid.CommitEdit();
            OperationGrid.Rebind();
        }
    }
}

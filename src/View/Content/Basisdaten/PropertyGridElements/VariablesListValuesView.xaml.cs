using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using Telerik.Windows.Controls;
using imos.MVVMHelper;

namespace ElementManagerControl.View.Content.Basisdaten.PropertyGridElements
{
    /// <summary>
    /// Interaktionslogik für VariablesListValuesView.xaml
    /// </summary>
    public partial class VariablesListValuesView
    {
        private IMessageBroker _messageBroker;

        public VariablesListValuesView()
        {
            InitializeComponent();
            
            // Without a message broker the grid is never rebound on request.
            ServiceLocator.TryResolve(out _messageBroker);
            if (_messageBroker != null)
            {
                // Added while the view is shown and removed when it leaves, so the broker keeps
                // no old view alive and a view shown again is rebound again.
                Loaded += (s, e) => _messageBroker.AddReceiver<IVariablesListValuesViewModelRebindMessage>(RebindGrid);
                Unloaded += (s, e) => _messageBroker.RemoveReceiver<IVariablesListValuesViewModelRebindMessage>(RebindGrid);
            }
        }
        
        private void RebindGrid(IVariablesListValuesViewModelRebindMessage message)
        {
            // Pending edits are committed first so a rebind does not drop them.
            PropertyGridView.CommitEdit();
            ((Telerik.Windows.Controls.GridView.GridViewDataControl)PropertyGridView).Rebind();
        }

        // sofortige Änderung des HohlkörperIntervall zurücksetzen, wenn Löschen geklickt wird.
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling first discards an edit in progress on the row, so the uncommitted value
            // is not written back before deletion.
            PropertyGridView.CancelEdit();

            var button = e.Source as Button;
            if (button != null)
            {
                // The row's data item is passed as parameter, so the delete targets the row the
                // button sits in.
                RadGridViewCommands.Delete?.Execute(button.CommandParameter);
            }
        }
    }
}

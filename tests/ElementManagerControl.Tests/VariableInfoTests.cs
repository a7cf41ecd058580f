/*
 * Drives a VariableInfoViewModel only through the MessageBroker it is built with: each test posts
 * selection or lost-focus messages with TryReceive and then reads the panel's Text, FolderItem and
 * FocusedItem. The first test checks that the text follows the selected variable's Optinfo and
 * that selecting the same variable again keeps an edit. The second checks that after Dispose
 * neither kind of message reaches the panel.
 */
using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel.FolderTree;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The info panel of the variables dialog shows the info text of the selected variable.</summary>
    public class VariableInfoTests
    {
        [Fact]
        public void SelectingAVariable_ShowsItsInfoText_UntilAnotherIsSelected()
        {
            var broker = new MessageBroker();
            var info = new VariableInfoViewModel(broker);
            var width = new Imos(null) { Name = "Width", Optinfo = "Width of the cabinet" };
            var depth = new Imos(null) { Name = "Depth", Optinfo = "Depth of the cabinet" };

            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = width } });
            Assert.Equal("Width of the cabinet", info.Text);

            // An edit made between two selections of the same variable survives the second
            // selection; the text is refilled only when another variable is chosen, as the next
            // step shows.
            info.Text = "edited";
            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = width } });
            Assert.Equal("edited", info.Text);

            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = depth } });
            Assert.Equal("Depth of the cabinet", info.Text);
        }

        [Fact]
        public void DisposedPanel_NoLongerFollowsSelectionOrFocus()
        {
            var broker = new MessageBroker();
            var info = new VariableInfoViewModel(broker);
            var focused = new EmptyPropertyViewModel();
            // Set before Dispose, so the final check can see whether the later lost-focus message
            // for this same item was still acted on.
            info.FocusedItem = focused;

            info.Dispose();
            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = new Imos(null) { Name = "Width" } } });
            broker.TryReceive<IPropertyItemLostFocusMessage>(new PropertyItemLostFocusMessage { FocusedItem = focused });

            Assert.Null(info.FolderItem);
            Assert.Same(focused, info.FocusedItem);
        }
    }
}

using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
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

            // The panel text is the selected variable's Optinfo.
            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = width } });
            Assert.Equal("Width of the cabinet", info.Text);

            info.Text = "edited";
            // Selecting the same variable again keeps the user's edit. Only a different variable
            // replaces the text.
            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = width } });
            Assert.Equal("edited", info.Text);

            broker.TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem { Data = depth } });
            Assert.Equal("Depth of the cabinet", info.Text);
        }
    }
}

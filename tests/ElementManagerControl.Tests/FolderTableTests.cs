using System.Linq;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>
    /// Save-as, delete and rename of an editor (ContentBaseItemViewModel) keep its folder table, so
    /// the tree that REFRESH_VIEW builds from it shows them. The editors' pages can't load under
    /// Mono, so the editor has a page of its own that shows the folder item it is given.
    /// </summary>
    public class FolderTableTests
    {
        private class Page : BasePropertyGridViewModel
        {
            public override void FillPropertyGridByFolderItem(IFolderItem folderItem, object data) => Name = folderItem.Name;

            // The base's empties the images, which needs PresentationCore (not in Mono).
            public override void EmptyPropertyGrid() { }
        }

        private class Editor : ContentBaseItemViewModel
        {
            public override IFolderTreeViewModel LoadFolderTree() => LoadAndGetFolderTree(Folder.FolderTable.GF_Materialpackage);

            public override bool Save_As(string newName) => true;

            protected override bool DeleteItem(string itemName) => true;

            // The base asks the user in a message box, which needs PresentationFramework.
            protected override bool DeleteItemCommandConfirmation() => true;
        }

        private static IMessageBroker _broker;

        private static IFolderItem Node(Editor editor, string name) => editor.TreeViewModel.FindFirstElement(i => i.Name == name);

        private static void Press(RIBBON_BAR_COMMAND command) => _broker.TryReceive<IRibbonBarCommandMessage>(new RibbonBarCommandMessage { Command = command });

        [Fact]
        public void SaveAsDeleteAndRename_AreInTheTreeAfterRefresh()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ServiceLocator.Add(_broker = new MessageBroker());
            ImosTableStore.Table(Folder.GetFolderTableName(Folder.FolderTable.GF_Materialpackage))
                .AddRow("ID", 1, "PARENTID", 0, "NAME", "Handles", "TYPE", 1)
                .AddRow("ID", 2, "PARENTID", 1, "NAME", "Locks", "TYPE", 1)
                .AddRow("ID", 3, "PARENTID", 2, "NAME", "Lock A", "TYPE", 2)
                .AddRow("ID", 4, "PARENTID", 2, "NAME", "Lock B", "TYPE", 2);
            var editor = new Editor { ContentViewModel = new Page() };
            editor.MyInitialize();

            editor.TreeViewModel.SelectedItem = Node(editor, "Lock A");
            editor.ContentViewModel.SaveAsName = "Lock C";
            Press(RIBBON_BAR_COMMAND.SAVE_AS_ELEMENT);
            editor.TreeViewModel.SelectedItem = Node(editor, "Lock A");
            Press(RIBBON_BAR_COMMAND.DELETE);
            editor.TreeViewModel.SelectedItem = Node(editor, "Lock B");
            Press(RIBBON_BAR_COMMAND.RENAME);
            var renamed = (AFolderItem)Node(editor, "Lock B");
            renamed.Name = "Lock Z";
            renamed.IsEditMode = false;
            Press(RIBBON_BAR_COMMAND.REFRESH_VIEW);

            Assert.Equal(new[] { "Lock C", "Lock Z" }, Node(editor, "Locks").SubItems.Where(i => !i.IsDirectory).Select(i => i.Name));
        }
    }
}

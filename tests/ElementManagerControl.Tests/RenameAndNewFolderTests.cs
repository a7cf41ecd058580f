/*
 * Drives an editor's rename and new folder commands through the message broker, as a ribbon press
 * would, and checks the folder tree, the folder table and the calls the editor makes. OpenEditor
 * resets ImosTableStore, registers a connection and a fresh broker in ServiceLocator, seeds a
 * four-row folder table and selects Oak. Press posts a ribbon command on that broker, and Type
 * finishes the tree's edit box. Because _broker and _folders are static and every OpenEditor
 * replaces them, each test must open its editor before it presses a command or reads rows.
 */
using System.Collections.Generic;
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
    /// RENAME and NEW_ORDER (new folder) of an editor (ContentBaseItemViewModel). The variable
    /// editor's page can't load under Mono (VariablePropertyGridViewModel: "VTable setup failed"),
    /// so the editor here has a page of its own that shows the folder item it is given.
    /// </summary>
    public class RenameAndNewFolderTests
    {
        private class Page : BasePropertyGridViewModel
        {
            /// <summary>
            /// Set by FillPropertyGridByFolderItem so that tests can check which tree node the
            /// editor showed; EmptyPropertyGrid sets it back to null.
            /// </summary>
            public IFolderItem Shown;

            public override void FillPropertyGridByFolderItem(IFolderItem folderItem, object data)
            {
                Shown = folderItem;
                Name = folderItem.Name;
            }

            // The base's empties the images, which needs PresentationCore (not in Mono).
            public override void EmptyPropertyGrid() => Shown = null;
        }

        private class Editor : ContentBaseItemViewModel
        {
            /// <summary>
            /// Records the Save_As and Delete calls in order; a rename is expected to save under
            /// the new name first and to delete the old name after.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            public override IFolderTreeViewModel LoadFolderTree() => LoadAndGetFolderTree(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY);

            public override bool Save_As(string newName)
            {
                Calls.Add("SaveAs " + newName);
                return true;
            }

            protected override bool DeleteItem(string itemName)
            {
                Calls.Add("Delete " + itemName);
                return true;
            }
        }

        private static IMessageBroker _broker;
        private static ImosTable _folders;

        /// <summary>Root "Categories" (type 1) with the folder "Wood" and the records Oak, Beech (type 2); Oak selected.</summary>
        private static Editor OpenEditor()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ServiceLocator.Add(_broker = new MessageBroker());
            _folders = ImosTableStore.Table(Folder.GetFolderTableName(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY));
            _folders.AddRow("ID", 1, "PARENTID", 0, "NAME", "Categories", "TYPE", 1);
            _folders.AddRow("ID", 2, "PARENTID", 1, "NAME", "Wood", "TYPE", 1);
            _folders.AddRow("ID", 3, "PARENTID", 2, "NAME", "Oak", "TYPE", 2);
            _folders.AddRow("ID", 4, "PARENTID", 2, "NAME", "Beech", "TYPE", 2);
            var editor = new Editor { ContentViewModel = new Page() };
            // Oak is selected after MyInitialize, which makes the editor fill its page from that
            // node; the rename test checks this through Page.Shown.
            editor.MyInitialize();
            editor.TreeViewModel.SelectedItem = Node(editor, "Oak");
            return editor;
        }

        /// <summary>
        /// Yields null when no node has the name, which the rename test relies on to check that Oak
        /// is gone.
        /// </summary>
        private static AFolderItem Node(Editor editor, string name) => (AFolderItem)editor.TreeViewModel.FindFirstElement(i => i.Name == name);

        private static void Press(RIBBON_BAR_COMMAND command) => _broker.TryReceive<IRibbonBarCommandMessage>(new RibbonBarCommandMessage { Command = command });

        /// <summary>The tree's edit box: the user types the name and leaves it.</summary>
        private static void Type(AFolderItem node, string name)
        {
            // The command must already have put the node into edit mode; leaving edit mode is what
            // commits the typed name.
            Assert.True(node.IsEditMode);
            node.Name = name;
            node.IsEditMode = false;
        }

        [Fact]
        public void Rename_StoresTheRecordUnderTheNewName_AndDropsTheOld()
        {
            var editor = OpenEditor();
            Assert.Same(Node(editor, "Oak"), ((Page)editor.ContentViewModel).Shown);

            Press(RIBBON_BAR_COMMAND.RENAME);
            Type(Node(editor, "Oak"), "Maple");

            Assert.Equal(new[] { "SaveAs Maple", "Delete Oak" }, editor.Calls);
            Assert.Null(Node(editor, "Oak"));
            Assert.Same(Node(editor, "Maple"), editor.TreeViewModel.SelectedItem);
            Assert.Equal("Maple", editor.ContentViewModel.Name);
        }

        [Fact]
        public void Rename_ToAnEmptyName_GivesTheNodeItsOldNameBack()
        {
            var editor = OpenEditor();

            Press(RIBBON_BAR_COMMAND.RENAME);
            // A blank name counts as empty: nothing is saved or deleted, and Oak stays selected.
            Type(Node(editor, "Oak"), " ");

            Assert.Empty(editor.Calls);
            Assert.Same(Node(editor, "Oak"), editor.TreeViewModel.SelectedItem);
        }

        [Fact]
        public void NewFolder_LandsInTheFolderTableBesideTheRecord_UnderTheNameTheUserTypes()
        {
            var editor = OpenEditor();

            Press(RIBBON_BAR_COMMAND.NEW_ORDER);
            // The new folder first appears as "Neuer Ordner" in edit mode, placed beside the
            // selected record Oak, which puts it under Wood.
            Type(Node(editor, "Neuer Ordner"), "Pine");

            var row = _folders.Rows.Single(r => (string)r["NAME"] == "Pine");
            // PARENTID 2 is Wood's ID, and TYPE 1 marks a folder, as in the seeded rows.
            Assert.Equal(2, row["PARENTID"]);
            Assert.Equal(1, row["TYPE"]);
            Assert.Same(Node(editor, "Wood"), Node(editor, "Pine").Parent);
        }

        [Fact]
        public void NewFolder_NoneWhereTheTreeDisablesNewFolders()
        {
            var editor = OpenEditor();
            editor.TreeViewModel.IsNewDirectoryDisabled = true;

            Press(RIBBON_BAR_COMMAND.NEW_ORDER);

            // Only the four seeded rows remain, so no folder row was added.
            Assert.Equal(4, _folders.Rows.Count);
        }
    }
}

/*
 * Drives the editors' base class with ribbon bar commands sent over a message broker, and checks
 * which overrides it calls. OpenEditor resets the shared table store and registers an ISQLConnect,
 * a new broker and user rights. It then fills the material category folder table and initializes
 * an editor, whose tree holds the folders Categories and Wood and the records Oak and Beech. Press
 * sends a command through the broker kept in the static _broker, so the command reaches the editor
 * opened last.
 */
using System.Collections.Generic;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel;
using imos.Data;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Constraints;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>
    /// The editors' base (ContentBaseItemViewModel) with the ribbon bar's commands. The editors'
    /// grids can't load under Mono (BasePropertyGridViewModel has a virtual Brush), so the editor
    /// here has none and records what the base asks of it.
    /// </summary>
    public class EditorTests
    {
        /// <summary>
        /// A test editor that records its Save and DeleteItem calls in Calls and reports whatever
        /// status is set in Status.
        /// </summary>
        private class MaterialCategoryEditor : ContentBaseItemViewModel
        {
            public readonly List<string> Calls = new List<string>();
            public StatusFlags Status = StatusFlags.NONE;

            public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree() => LoadAndGetFolderTree(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY);

            /// <summary>
            /// The save test sets Status to DATA_WRITE_PROTECTED to show that a protected record is
            /// not saved.
            /// </summary>
            public override StatusFlags GetStatus() => Status;

            public override bool Save()
            {
                Calls.Add("Save");
                return true;
            }

            protected override bool DeleteItem(string itemName)
            {
                Calls.Add("Delete " + itemName);
                return true;
            }

            // The base asks the user in a message box, which needs PresentationFramework.
            protected override bool DeleteItemCommandConfirmation() => true;

            /// <summary>
            /// Exposes the base's protected name check. The title and message it fills are kept in
            /// fields because they are passed by ref.
            /// </summary>
            public bool NameValid(string name) => IsSaveNameValid(name, ref _title, ref _message);

            private string _title, _message;
        }

        /// <summary>
        /// Static so Press can reach it. OpenEditor replaces it for each test.
        /// </summary>
        private static IMessageBroker _broker;

        /// <summary>The folder table: root "Categories" (type 1) with the folder "Wood" and the records Oak, Beech (type 2).</summary>
        private static MaterialCategoryEditor OpenEditor()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            // The new broker is both registered in the ServiceLocator and kept in _broker for
            // Press.
            ServiceLocator.Add(_broker = new MessageBroker());
            ServiceLocator.Add<WPFFramework.HelperClassen.IImosUserRights>(new WPFFramework.HelperClassen.ImosUserRights());
            ImosTable folders = ImosTableStore.Table(Folder.GetFolderTableName(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY));
            folders.AddRow("ID", 1, "PARENTID", 0, "NAME", "Categories", "TYPE", 1);
            // Wood has type 1 like the root, so it becomes a folder. Oak and Beech (type 2) are
            // records under it.
            folders.AddRow("ID", 2, "PARENTID", 1, "NAME", "Wood", "TYPE", 1);
            folders.AddRow("ID", 3, "PARENTID", 2, "NAME", "Oak", "TYPE", 2);
            folders.AddRow("ID", 4, "PARENTID", 2, "NAME", "Beech", "TYPE", 2);
            var editor = new MaterialCategoryEditor { FavouriteList = new ElementManagerControl.ViewModel.Content.FavouriteListViewModel(EnumShare.FavoriteListType.MATERIALKATEGORIE, "") };
            editor.MyInitialize();
            return editor;
        }

        private static IFolderItem Node(ContentBaseItemViewModel editor, string name) => editor.TreeViewModel.FindFirstElement(i => i.Name == name);

        private static void Press(RIBBON_BAR_COMMAND command) => _broker.TryReceive<IRibbonBarCommandMessage>(new RibbonBarCommandMessage { Command = command });

        [Fact]
        public void SaveButton_ReachesTheEditorUnlessTheRecordIsWriteProtectedOrTheEditorLeft()
        {
            var editor = OpenEditor();

            Press(RIBBON_BAR_COMMAND.SAVE_ELEMENT);
            editor.Status = ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            Press(RIBBON_BAR_COMMAND.SAVE_ELEMENT);
            editor.Status = ContentBaseItemViewModel.StatusFlags.NONE;
            editor.TreeViewModel = null;
            Press(RIBBON_BAR_COMMAND.SAVE_ELEMENT);

            // Of three presses only the first calls Save. Write protection stops the second, and
            // the missing TreeViewModel stops the third.
            Assert.Equal(new[] { "Save" }, editor.Calls);
        }

        [Fact]
        public void DeleteButton_DeletesTheSelectedRecordsAndTakesThemOutOfTheTree()
        {
            var editor = OpenEditor();
            editor.TreeViewModel.SelectedItems.Add(Node(editor, "Oak"));
            // Wood is a folder, so the delete passes only the record Oak to DeleteItem and drops
            // Oak's node, while Beech stays.
            editor.TreeViewModel.SelectedItems.Add(Node(editor, "Wood"));

            Press(RIBBON_BAR_COMMAND.DELETE);

            Assert.Equal(new[] { "Delete Oak" }, editor.Calls);
            Assert.Null(Node(editor, "Oak"));
            Assert.NotNull(Node(editor, "Beech"));
        }

        [Fact]
        public void RefreshButton_ReloadsTheTreeFromTheFolderTableAndKeepsTheSelection()
        {
            var editor = OpenEditor();
            editor.TreeViewModel.SelectedItem = Node(editor, "Beech");
            // Ash is added to the table after the tree was built, so only the reload can show it.
            ImosTableStore.Table(Folder.GetFolderTableName(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY)).AddRow("ID", 5, "PARENTID", 2, "NAME", "Ash", "TYPE", 2);

            Press(RIBBON_BAR_COMMAND.REFRESH_VIEW);

            // After the reload, Ash is a record, Wood is still a folder and Beech is still
            // selected.
            Assert.False(Node(editor, "Ash").IsDirectory);
            Assert.True(Node(editor, "Wood").IsDirectory);
            Assert.Equal("Beech", editor.TreeViewModel.SelectedItem.Name);
        }

        [Fact]
        public void SaveName_MustBeNewAndFreeOfTheIllegalCharacters()
        {
            var settings = new DictionarySettings();
            // The settings are removed before NameValid is called, yet Map*le is still refused, so
            // the illegal characters are read while the editor opens.
            settings.Values["ILLEGAL_CHARACTERS"] = "*?";
            ServiceLocator.Add<IApplicationSettings>(settings);
            var editor = OpenEditor();
            ServiceLocator.Remove<IApplicationSettings>();

            // Maple is new and clean. "oak" matches the existing Oak regardless of case, Map*le
            // holds an illegal character, and a blank name is refused.
            Assert.True(editor.NameValid("Maple"));
            Assert.False(editor.NameValid("oak"));
            Assert.False(editor.NameValid("Map*le"));
            Assert.False(editor.NameValid(" "));
        }
    }
}

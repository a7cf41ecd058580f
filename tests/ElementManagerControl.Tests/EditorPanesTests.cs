/*
 * Exercises an editor's favourites pane, its variables pane and the tree state kept in the
 * settings. The constructor clears the shared table store and registers an ISQLConnect and a
 * message broker. It also subscribes to IFindAndSelectFolderItemMessage, so each test can read in
 * _asked which record names a pane asked for. The favourites test sends the ribbon's FAVOURITE
 * command through the broker. The tree-state test round-trips ControlSettingsHelper through its
 * XML string.
 */
using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content;
using EnumShare;
using imos.Data;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>
    /// The favourites and variables panes beside an editor's tree, and the tree state kept in the
    /// settings. Choosing an entry asks (IFindAndSelectFolderItemMessage) for the record in the
    /// tree; its receiver, MainUserControlViewModel, can't load under Mono (its ribbon bar holds a
    /// Visibility), so the test takes the message.
    /// </summary>
    public class EditorPanesTests
    {
        /// <summary>
        /// A minimal editor whose tree is loaded from the material category folder table when
        /// MyInitialize runs.
        /// </summary>
        private class MaterialCategoryEditor : ContentBaseItemViewModel
        {
            public override WPFFramework.ViewModel.FolderTree.Constraints.IFolderTreeViewModel LoadFolderTree() => LoadAndGetFolderTree(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY);
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own broker and
        /// receiver.
        /// </summary>
        private readonly MessageBroker _broker = new MessageBroker();
        /// <summary>
        /// The names carried by each find-and-select message, in the order they were sent.
        /// </summary>
        private readonly List<string> _asked = new List<string>();

        public EditorPanesTests()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ServiceLocator.Add<IMessageBroker>(_broker);
            _broker.AddReceiver<IFindAndSelectFolderItemMessage>(m => _asked.Add(m.Name));
        }

        [Fact]
        public void FavouritesPane_ShowsWhatTheRibbonsFavouriteAddedAndAsksForTheChosenRecord()
        {
            // The favourites list the pane works with, removed again before the asserts.
            ServiceLocator.Add<IimosFavoriteList>(new imosFavoriteList());
            ImosTable folders = ImosTableStore.Table(Folder.GetFolderTableName(Folder.FolderTable.FOLDERITEM_MATERIAL_CATEGORY));
            // Root Categories (type 1) holds the records Oak and Beech (type 2).
            folders.AddRow("ID", 1, "PARENTID", 0, "NAME", "Categories", "TYPE", 1);
            folders.AddRow("ID", 2, "PARENTID", 1, "NAME", "Oak", "TYPE", 2);
            folders.AddRow("ID", 3, "PARENTID", 1, "NAME", "Beech", "TYPE", 2);
            var editor = new MaterialCategoryEditor { FavouriteList = new FavouriteListViewModel(FavoriteListType.MATERIALKATEGORIE, "") };
            editor.MyInitialize();
            var changed = new List<string>();
            // Records the property names the list raises, so the test can count how often
            // Favourites was announced.
            editor.FavouriteList.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            foreach (string name in new[] { "Oak", "Beech" })
            {
                // Each pass selects a record in the tree and sends FAVOURITE as the ribbon bar
                // would.
                editor.TreeViewModel.SelectedItem = editor.TreeViewModel.FindFirstElement(i => i.Name == name);
                _broker.TryReceive<IRibbonBarCommandMessage>(new RibbonBarCommandMessage { Command = RIBBON_BAR_COMMAND.FAVOURITE });
            }
            string[] favourites = editor.FavouriteList.Favourites.Select(f => f.Name).ToArray();
            // Choosing a favourite should send one find-and-select request for that record.
            editor.FavouriteList.SelectedFavourite = editor.FavouriteList.Favourites.Last();
            ServiceLocator.Remove<IimosFavoriteList>();

            Assert.Equal(new[] { "Favourites", "Favourites" }, changed.Where(p => p == "Favourites"));
            // The two adds raise Favourites twice. The latest favourite comes first, so Beech
            // leads Oak, and Last() picks Oak, the only name asked for.
            Assert.Equal(new[] { "Beech", "Oak" }, favourites);
            Assert.Equal(new[] { "Oak" }, _asked);
        }

        [Fact]
        public void VariablesPane_ShowsTheVariablesOfItsTypeAndAsksForTheRecordTheValueNames()
        {
            ImosTable variables = ImosTableStore.Table("IMOS");
            // Two rows are of type CABBACKPANEL and one is of type MAT. The pane built for
            // CABBACKPANEL must list only the first two.
            variables.AddRow("NAME", "$RW_THICK", "TYP", (int)IMOSVARIABLELIST_TYPE.CABBACKPANEL, "WERT", "Back 19");
            variables.AddRow("NAME", "$RW_THIN", "TYP", (int)IMOSVARIABLELIST_TYPE.CABBACKPANEL, "WERT", "Back 8");
            variables.AddRow("NAME", "$MAT", "TYP", (int)IMOSVARIABLELIST_TYPE.MAT, "WERT", "Oak");
            var pane = new ListVariableViewModel(IMOSVARIABLELIST_TYPE.CABBACKPANEL, FolderItemType.CABBACKPANEL_WIDTH);

            // Choosing $RW_THIN asks for the record named by its value, Back 8, not by the
            // variable's own name.
            pane.SelectedVariable = pane.Variables.Last();

            Assert.Equal(new[] { "$RW_THICK", "$RW_THIN" }, pane.Variables.Select(v => v.Name));
            Assert.Equal(new[] { "Back 8" }, _asked);
        }

        [Fact]
        public void TreeState_WithItsExpanders_IsKeptThroughTheSettingsAsXml()
        {
            var settings = new DictionarySettings();
            // This helper is built without XML. Its MATERIAL entry holds a record name and two
            // expander states.
            var saved = new ControlSettingsHelper(null, settings);
            saved.StatusDic[SelectedObjItemType.MATERIAL] = new StatusDiskHierarchyItem { Name = "Oak", Expanders = new ExpandersDictionary { ["Basis"] = true, ["Kanten"] = false } };
            ServiceLocator.Add<IApplicationSettings>(settings);

            // A second helper is read from the first one's XML. GetControlSettings is expected to
            // return this same instance.
            var loaded = new ControlSettingsHelper(saved.ToXmlString(), settings);
            IControlSettingsHelper registered = ControlSettingsHelper.GetControlSettings();
            ServiceLocator.Remove<IApplicationSettings>();

            Assert.Same(loaded, registered);
            // The expanders come back in the order they were added, with their bools written as
            // True and False.
            Assert.Equal("Name=\"Oak\", Expanders=[Basis=True, Kanten=False]", loaded.StatusDic[SelectedObjItemType.MATERIAL].ToString());
        }
    }
}

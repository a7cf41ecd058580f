/*
 * Drives the variable dialog view model against in-memory IMOS and DESIGNSPECITEM tables and sends
 * it ribbon commands as broker messages. Dialog registers the connection, the message broker and a
 * pass-through translator in the service locator, then builds the design-spec and model services
 * and the view model on a given dialog model. Send resolves that same broker to deliver each
 * command. One test covers order values, global specs and apply. The other covers creating,
 * cutting, pasting and deleting variables, which reach the table only when SAVE is sent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using imos.Data;
using imos.Data.Model.Variables;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using imos.Translation;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class VariablePropertyViewModelTests
    {
        private class SourceText : IMSGFile
        {
            /// <summary>
            /// Returns the source text unchanged, so the title and default names such as "Neue
            /// Variable" can be compared as literal strings.
            /// </summary>
            public string Translate(int msgNumber, string sourceText) => sourceText;
        }

        private static VariableDialogViewModel Dialog(VariableDialogModel model, out VariableDialogModelService modelService, out DesignSpecService specs)
        {
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ServiceLocator.Add<IMessageBroker>(new MessageBroker());
            ServiceLocator.Add<IMSGFile>(new SourceText());
            specs = new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs);
            modelService = new VariableDialogModelService(model, specs);
            return new VariableDialogViewModel(new VariableModelService(), modelService, new WertesatzModelService(), specs, model);
        }

        private static void Send(RIBBON_BAR_COMMAND command, string value = null)
        {
            // Value carries the command's argument, such as the name of the chosen global spec.
            ServiceLocator.Resolve<IMessageBroker>().TryReceive<IVariableRibbonBarCommandMessage>(new VariableRibbonBarCommandMessage { Command = command, Value = value });
        }

        private static Imos Stored(string name)
        {
            var variable = new Imos(null);
            // Read returns -1 when no row has that name, so a variable that is missing or deleted
            // gives null.
            return variable.Read(name) == -1 ? null : variable;
        }

        [Fact]
        public void OrderDialog_EditsOrderValuesAndAppliesThem()
        {
            ImosTableStore.Clear();
            var imos = ImosTableStore.Table("IMOS");
            // The Body row becomes a folder in the tree, and H's FAMILY value of Body places H
            // under it as its only sub item.
            imos.AddRow("NAME", "Body", "TYP", 30, "WERT", "");
            imos.AddRow("NAME", "H", "TYP", (int)IMOSVARIABLELIST_TYPE.GS_CHAR, "WERT", "720", "FAMILY", "Body");
            imos.AddRow("NAME", "T", "TYP", (int)IMOSVARIABLELIST_TYPE.GS_CHAR, "WERT", "19");
            ImosTableStore.Table("DESIGNSPECITEM").AddRow("NAME", "Global", "VARNAME", "H", "WERT", "800");
            // The model's order value 750 for H takes the place of the stored 720. T has no order
            // entry and shows its stored 19.
            var model = new VariableDialogModel { DocId = "7", OrderVariables = new Dictionary<string, string> { { "H", "750" } } };
            var dialog = Dialog(model, out var modelService, out var specs);
            var grid = dialog.SnapIn;

            var family = grid.Tree.FolderData.OfType<VariableDialogImosFolderItem>().Single(i => i.Name == "Body");
            var h = (VariableDialogImosFolderItem)family.SubItems.Single();
            Assert.Equal("750", h.OrderWert);
            Assert.Equal("19", grid.Tree.FolderData.OfType<VariableDialogImosFolderItem>().Single(i => i.Name == "T").OrderWert);

            // Editing the order value writes it through to the model service and marks its source
            // as user.
            h.OrderWert = "900";
            Assert.Equal("900", modelService.GetOrderValue("H"));
            Assert.Equal(ESpecSource.eUser, modelService.GetOrderVariableSpec("H"));

            // Choosing the global spec shows its 800 for H and puts its name in the title.
            // Applying still keeps the user's 900 as H's order value and records Global as the
            // applied spec.
            Send(RIBBON_BAR_COMMAND.SELECTED_GLOBAL_SPECS, "Global");
            Assert.Equal("800", h.GlobalSpecString);
            Assert.Contains("Global", dialog.Title);
            Send(RIBBON_BAR_COMMAND.APPLY);
            Assert.Equal(new Dictionary<string, string> { { "H", "900" } }, modelService.AppliedOrderVariables);
            Assert.Equal("Global", specs.AppliedGlobalSpec);
            Assert.False(grid.HasToResolveSpecConflicts());

            dialog.Dispose();
            ImosTableStore.Clear();
        }

        [Fact]
        public void Grid_CreatesMovesAndDeletesVariablesUntilSaved()
        {
            ImosTableStore.Clear();
            var imos = ImosTableStore.Table("IMOS");
            imos.AddRow("NAME", "Body", "TYP", 30, "WERT", "");
            imos.AddRow("NAME", "T", "TYP", (int)IMOSVARIABLELIST_TYPE.GS_CHAR, "WERT", "19");
            var dialog = Dialog(new VariableDialogModel(), out _, out _);
            var grid = dialog.SnapIn;
            var family = grid.Tree.FolderData.Single(i => i.Name == "Body");
            var t = grid.Tree.FolderData.Single(i => i.Name == "T");

            // A new variable goes into the selected folder, so it becomes family's only sub item.
            grid.SelectedItems = new Collection<IFolderItem> { family };
            Send(RIBBON_BAR_COMMAND.NEW_VARIABLE);
            Assert.Equal("Neue Variable", family.SubItems.Single().Name);
            grid.SelectedItems = new Collection<IFolderItem> { t };
            grid.CutCommand();
            grid.SelectedItems = new Collection<IFolderItem> { family };
            // Cut and paste move T under family in the tree only. The stored row keeps an empty
            // family until SAVE.
            Assert.True(grid.PasteCommand());
            Assert.Same(family, t.Parent);
            Assert.Equal("", Stored("T").Family);

            Send(RIBBON_BAR_COMMAND.SAVE);
            Assert.Equal("Body", Stored("T").Family);
            Assert.Equal("Body", Stored("Neue Variable").Family);

            grid.SelectedItems = new Collection<IFolderItem> { t };
            // Deleting likewise removes the stored row only once SAVE is sent.
            grid.DeleteCommand();
            Send(RIBBON_BAR_COMMAND.SAVE);
            Assert.Null(Stored("T"));
            dialog.Dispose();
            ImosTableStore.Clear();
        }
    }
}

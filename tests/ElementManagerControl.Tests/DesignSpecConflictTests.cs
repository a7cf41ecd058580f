/*
 * Checks that the design-spec conflict service finds order values that differ from what their spec
 * gives, and that resolving clears them so the spec applies again. The test fills DESIGNSPECITEM
 * with spec Global (H=800, B=600) and builds the variable dialog model and its services on it. It
 * then builds a folder tree with one item per variable, which the conflict service reads.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using imos.Data;
using imos.Data.Model.Variables;
using imos.Data.Services.Data;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class DesignSpecConflictTests
    {
        [Fact]
        public void ConflictService_FindsAndResolvesOrderValuesThatLeftTheirSpec()
        {
            // The table store is static and shared by all tests, so it is emptied before and after
            // this test.
            ImosTableStore.Clear();
            ImosTableStore.Table("DESIGNSPECITEM").AddRow("NAME", "Global", "VARNAME", "H", "WERT", "800");
            ImosTableStore.Table("DESIGNSPECITEM").AddRow("NAME", "Global", "VARNAME", "B", "WERT", "600");
            // H's order value 720 differs from Global's 800, while B's 600 matches its spec, and T
            // has no spec entry at all.
            var model = new VariableDialogModel
            {
                OrderVariables = new Dictionary<string, string> { { "H", "720" }, { "B", "600" }, { "T", "19" } },
                OrderVariableSpecs = new Dictionary<string, ESpecSource> { { "H", ESpecSource.eFromGlobalSpec }, { "B", ESpecSource.eFromGlobalSpec } },
                OrderSpecs = new List<string> { "Global" },
            };
            var specs = new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs);
            var modelService = new VariableDialogModelService(model, specs);
            var root = new VariableDialogRootFolderItem(new VariableModelService()) { SubItems = new ObservableCollection<IFolderItem>() };
            foreach (var name in new[] { "H", "B", "T" })
            {
                root.SubItems.Add(new VariableDialogImosFolderItem(new Imos(null) { Name = name, Wert = "1" }, root, new VariableModelService(), modelService, new WertesatzModelService(), specs));
            }
            var service = new DesignSpecConflictService(new ImosFolderTreeViewModel { FolderData = root.SubItems }, modelService);

            Assert.True(service.HasToResolveSpecConflicts());
            // Resolving is expected to leave nothing to resolve.
            service.ResolveSpecConflicts();

            Assert.False(service.HasToResolveSpecConflicts());
            // H's order value is cleared but its spec source stays eFromGlobalSpec, so H falls
            // back to the spec. B, already equal to its spec, keeps 600.
            Assert.Null(modelService.GetOrderValue("H"));
            Assert.Equal("600", modelService.GetOrderValue("B"));
            Assert.Equal(ESpecSource.eFromGlobalSpec, modelService.GetOrderVariableSpec("H"));
            ImosTableStore.Clear();
        }
    }
}

/*
 * Builds the whole variables dialog over one variable row. It checks that the info panel shows the
 * selected variable's description and a painter drawing of its value. It also checks that, after
 * Dispose, a selection message on the broker no longer changes the panel. Before that, it seeds
 * ImosTableStore and registers a connection, a broker and a pass-through translator in
 * ServiceLocator.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using imos.Translation;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The variables dialog's info panel, as the dialog puts it together.</summary>
    public class VariableDialogInfoTests
    {
        private class SourceText : IMSGFile
        {
            /// <summary>
            /// Returns the source text unchanged, so the panel text can be compared with the seeded
            /// strings.
            /// </summary>
            public string Translate(int msgNumber, string sourceText) => sourceText;
        }

        [Fact]
        public void InfoPanel_FollowsTheSelectedVariable_UntilTheDialogIsDisposed()
        {
            ImosTableStore.Clear();
            ImosTableStore.Table("IMOS").AddRow("NAME", "Front", "TYP", (int)IMOSVARIABLELIST_TYPE.KMS, "WERT", "Back 16", "OPTINFO", "Front panel");
            ImosTableStore.Table("KMS").AddRow("NAME", "Front 19").AddRow("NAME", "Back 16");
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ServiceLocator.Add<IMessageBroker>(new MessageBroker());
            ServiceLocator.Add<IMSGFile>(new SourceText());
            // The order's value "Front 19" differs from the row's WERT "Back 16", and the painter
            // is expected to draw the order value.
            var model = new VariableDialogModel { DocId = "7", OrderVariables = new Dictionary<string, string> { { "Front", "Front 19" } } };
            var specs = new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs);
            var dialog = new VariableDialogViewModel(new VariableModelService(), new VariableDialogModelService(model, specs), new WertesatzModelService(), specs, model);

            dialog.SnapIn.SelectedItems = new Collection<IFolderItem> { dialog.SnapIn.Tree.FolderData.Single() };

            Assert.Equal("Front panel", dialog.Info.Text);
            var painter = (ImosGenPainterControlViewModel)dialog.Info.Image1;
            Assert.Equal("Front 19", painter.DrawingViewModel.DrawingModel.GetParameter()["NAME"]);

            dialog.Dispose();
            // An empty item is selected after Dispose; the unchanged text shows that the dialog no
            // longer handles the message.
            ServiceLocator.Resolve<IMessageBroker>().TryReceive<ISelectedItemMessage>(new SelectedItemMessage { SelectedItem = new FolderItem() });
            Assert.Equal("Front panel", dialog.Info.Text);
            ImosTableStore.Clear();
        }
    }
}

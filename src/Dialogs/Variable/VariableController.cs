/*
 * Opens the variable dialog as a modal WPF window for a caller that passes data in and reads
 * results back through string-keyed dictionaries. ShowDialog starts a bootstrapper and registers
 * each shared service in ServiceLocator only where none exists yet. It then turns the "Data"
 * parameter into a VariableDialogModel and wires that model, DesignSpecService,
 * WertesatzModelService and the view model into the window. While the window is open, a
 * message-broker receiver closes it on the ribbon's close command. Afterwards ShowDialog disposes
 * the view model, undoes the owner and receiver setup, and writes a JSON ResultModel under
 * "Result"; SerializeModel writes the same "Data" key that DeserializeModel reads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using imos.Base;
using imos.LicenseManager;
using WPFFramework;
using WPFFramework.HelperClassen;
using imos.MVVMHelper;
using imos.Settings;
using imos.Settings.Constraints;
using Newtonsoft.Json;
using imos.Data;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.HelperClassen;
using WPFFramework.Bootstrap;
using WPFFramework.Services;
using WPFFramework.ViewModel.FolderTree;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Mem.Constraints;
using imos.Data.Services.Data.Mem;
using imos.Data.Model;
using ElementManagerControl.Services;
using imosLibrary.imos.Translation.Constraints;
using WPFFramework.ViewModel.FolderTree.Constraints;
using WPFFramework.Dialogs;

namespace ElementManagerControl.Dialogs.Variable
{
    public class VariableController
    {
        public static void ShowDialog(Dictionary<string, object> imosToolParameters, Dictionary<string, object> imosToolResults, ICallElementManager commandsObject = null)
        {
            // Created outside the try so the finally block can stop it on every path, including
            // when setup throws.
            VariableDialogBootstrapper bootstrapper = new VariableDialogBootstrapper();

            try
            {
                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): START");
                
                bootstrapper.Start();

                // An ICallElementManager that is already registered wins over the passed
                // commandsObject; a null commandsObject registers nothing, so with none registered
                // before, none is added here.
                if (!ServiceLocator.Has<ICallElementManager>() && commandsObject != null )
                {
                    ServiceLocator.Add<ICallElementManager>(commandsObject);
                }


                // MessageBroker
                if (!ServiceLocator.Has<IMessageBroker>())
                {
                    ServiceLocator.Add<IMessageBroker>(new MessageBroker());
                }

                // Each of these guards keeps an earlier registration, so services set up by a
                // previous call or by the host are reused rather than replaced.
                if (!ServiceLocator.Has<SQLFieldInfoService>())
                {
                    ServiceLocator.Add(new SQLFieldInfoService());
                }

                if (!ServiceLocator.Has<IEnumLocalizer>())
                {
                    ServiceLocator.Add<IEnumLocalizer>(new EnumLocalizer());
                }

                if(!ServiceLocator.Has<IArticleXmlAttrNamesDataMem>())
                {
                    ServiceLocator.Add<IArticleXmlAttrNamesDataMem>(new ArticleXmlAttrNamesDataMem());
                }

                if(!ServiceLocator.Has<IImosFolderTreeImageLibrary>())
                {
                    ServiceLocator.Add((IImosFolderTreeImageLibrary) new ImosFolderTreeImageLibrary());
                }

                if(!ServiceLocator.Has<IimosFavoriteList>())
                {
                    ServiceLocator.Add<IimosFavoriteList>(new imosFavoriteList());
                }

                if(!ServiceLocator.Has<IimosDataList>())
                {
                    ServiceLocator.Add<IimosDataList>(new imosDataList());
                }

                if (!ServiceLocator.Has<ISettingsStore>())
                {
                    ServiceLocator.Add<ISettingsStore>(new SettingsStore(Properties.Settings.Default));
                }

                if (!ServiceLocator.Has<IDndHandler>())
                {
                    ServiceLocator.Add<IDndHandler>(new DndHandler());
                }

                if (!ServiceLocator.Has<IImosUserRights>())
                {
                    ServiceLocator.Add<IImosUserRights>(new ImosUserRights());
                }

                LicenseManagerController.InitBaseServices();

                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): ServiceLocator Ready");

                // Reads the JSON under the "Data" key of the tool parameters; the spec service
                // below takes its OrderSpecs from this model.
                var model = DeserializeModel(imosToolParameters);

                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): Model Ready");

                // This single designSpecService instance goes to both the dialog model service and
                // the view model, and is read again after the window closes for IsApplied and the
                // applied global and detail specs.
                var designSpecService = new DesignSpecService(new DesignSpecPrincipleData(), model.OrderSpecs);

                var variableDialogModelService = new VariableDialogModelService(model,designSpecService);

                var wertesatzModelService = new WertesatzModelService();

                var viewModel = new VariableDialogViewModel(
                    new VariableModelService(),
                    variableDialogModelService,
                    wertesatzModelService,
                    designSpecService,
                    model
                );

                var window = new View.VariableDialogView();

                var broker = ServiceLocator.Resolve<IMessageBroker>();

                // Captures window, so a CLOSE command sent through the broker while the dialog is
                // open closes it; other commands are ignored here.
                Action<IVariableRibbonBarCommandMessage> receiveDelegateRibbonBar = (m) =>
                {

                    if (m.Command == RIBBON_BAR_COMMAND.CLOSE)
                    {
                        window.Close();
                    }
                };

                broker.AddReceiver(receiveDelegateRibbonBar);

                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): MessageBroker Ready");

                window.DataContext = viewModel;

                // Saves the current message-box owner before making this window the owner;
                // RestoreOwner after the dialog undoes it, so the two must stay paired.
                MessageBoxHelper.PushCurrentOwner();
                MessageBoxHelper.RegisterOwner(window);


                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): MessageBoxHelper Ready");

                // Blocks until the window closes; everything after this reads the state the user
                // left behind.
                window.ShowDialog();

                

                // NotApplied means no spec was applied; otherwise Conflict or NoConflict says whether
                // conflicts still need resolving. It is read before Dispose because it goes through the view
                // model.
                EHasSpecConflict hasSpecConflict = designSpecService.IsApplied ?
                       (viewModel.SnapIn.HasToResolveSpecConflicts() ? EHasSpecConflict.Conflict : EHasSpecConflict.NoConflict)
                       : EHasSpecConflict.NotApplied;

                viewModel.Dispose();

                window = null;
                viewModel = null;

                MessageBoxHelper.RestoreOwner();
                // Removing the receiver stops later CLOSE messages on the shared broker from
                // reaching a window that is already closed.
                broker.RemoveReceiver(receiveDelegateRibbonBar);

                // Clearing first leaves "Result" as the only entry; if anything earlier threw, the
                // catch returns before this and the dictionary keeps what the caller put in.
                imosToolResults.Clear();

                // AppliedVariables takes the article or the order variables depending on
                // IsArticleDialog; OrderSpecs uses a collection initializer, so the global and
                // then the detail spec are added to the list the ResultModel already holds.
                imosToolResults["Result"] = JsonConvert.SerializeObject(new ResultModel()
                {
                    AppliedVariables = variableDialogModelService.IsArticleDialog ? variableDialogModelService.AppliedArticleVariables : variableDialogModelService.AppliedOrderVariables,
                    OrderSpecs= { designSpecService.AppliedGlobalSpec, designSpecService.AppliedDetailSpec },
                    OrderVariableSpecs = variableDialogModelService.AppliedOrderVariableSpecs,
                    HasSpecConflict = hasSpecConflict,
                });

                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): Result {imosToolResults["Result"]}");

                imosLogging.Log(CoderE.Aki,
                    SeverityE.ConfirmedInfo,
                    $"VariableController.ShowDialog(): END");
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller learns of a failure only
                // from the results dictionary, which then lacks a fresh "Result".
                imosLogging.Log(CoderE.Aki,
                    ex,
                    $"VariableController.ShowDialog()");
                return;
            }
            finally
            {
                bootstrapper.Stop();
            }

        }

        /// <summary>
        /// Wraps the raw parameter dictionary in ImosToolParameters and deserializes its "Data"
        /// entry, logging both the raw string and an indented re-serialization so the log shows
        /// what the JSON became after mapping.
        /// </summary>
        public static VariableDialogModel DeserializeModel(
            Dictionary<string, object> imosToolParameters
            )
        {
            imosLogging.Log(CoderE.Aki,
                SeverityE.ConfirmedInfo,
                $"VariableController.DeserializeModel(): START");

            var toolParameters = new ImosToolParameters(imosToolParameters);

            imosLogging.Log(CoderE.Aki,
                SeverityE.ConfirmedInfo,
                $"VariableController.DeserializeModel(): JSON: {toolParameters.GetParameterString("Data")}");

            var variableDialogModel = toolParameters
                           .GetParameterJSON<VariableDialogModel>("Data");

            imosLogging.Log(CoderE.Aki,
                SeverityE.ConfirmedInfo,
                $"VariableController.DeserializeModel(): JSON - formated: {JsonConvert.SerializeObject(variableDialogModel, Formatting.Indented)}");

            imosLogging.Log(CoderE.Aki,
                SeverityE.ConfirmedInfo,
                $"VariableController.DeserializeModel(): END");

            return variableDialogModel;
        }

        public static void SerializeModel(VariableDialogModel obj, Dictionary<string, object> imosToolParameters)
        {
            // Overwrites any existing "Data" entry; this is the key DeserializeModel reads, so the
            // two methods round-trip a model.
            imosToolParameters["Data"] = JsonConvert.SerializeObject(obj);
        }

    }
}

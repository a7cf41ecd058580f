/*
 * Top-level view model of the variable dialog. It builds the property snap-in, a ribbon bar
 * snap-in that is given that snap-in, and an info panel fed by the shared message broker. It then
 * listens for ribbon bar command messages; when global or detail specs are selected, it raises a
 * change for Title so the caption shows the current specs. Deinitialize unregisters that receiver
 * and disposes all three children.
 */
using System;
using ElementManagerControl.Dialogs.Variable.Messages;
using ElementManagerControl.Dialogs.Variable.Services;
using imos.MVVMHelper;
using imos.Translation;
using System.Linq.Expressions;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    public class VariableDialogViewModel : ViewModelBaseDisposable
    {
        #region Fields

        private VariablePropertyViewModel _snapIn;
        private VariableRibbonBarViewModel _ribbonBarSnapIn;
        private readonly IVariableDialogModelService _variableDialogModelService;
        private IMSGFile _msgFile;
        private IMessageBroker _messageBrokerService;
        private readonly DesignSpecService _designSpecService;

        #endregion

        #region Properties

        public string Title
        {
            get
            {
                // The base title depends on the dialog kind; each Translate call gets an id plus
                // the text used as fallback.
                var title = VariableDialogModelService.IsArticleDialog ? MsgFile.Translate(26000, "Artikelbezogene Variablen")
                     : MsgFile.Translate(26001, "Variablen");

                // The spec suffix is added when either spec is non-empty, and a null spec is shown
                // as "-". For example, GlobalSpec "A" with DetailSpec null fills the placeholders
                // with "A" and "-".
                if (!String.IsNullOrEmpty(_designSpecService.GlobalSpec) || !String.IsNullOrEmpty(_designSpecService.DetailSpec))
                {
                    title += MsgFile.Translate(30123, " | Globale Spec: ###GlobalSpec### | Detail Spec: ###DetailSpec###")
                        .Replace("###GlobalSpec###", _designSpecService.GlobalSpec ?? "-")
                        .Replace("###DetailSpec###", _designSpecService.DetailSpec ?? "-");
                }

                return title;
            }
        }

        public VariablePropertyViewModel SnapIn
        {
            get { return _snapIn; }
            set
            {
                _snapIn = value;
                OnPropertyChanged(() => SnapIn);
            }
        }
        /// <summary>
        /// The info panel: follows the selected variable and the focused field.
        /// </summary>
        public VariableInfoViewModel Info { get; }

        public VariableRibbonBarViewModel RibbonBarSnapIn
        {
            get { return _ribbonBarSnapIn; }
            set
            {
                _ribbonBarSnapIn = value;
                OnPropertyChanged(() => RibbonBarSnapIn);
            }
        }
        public IVariableDialogModelService VariableDialogModelService
        {
            get { return _variableDialogModelService; }
        }
        public IMSGFile MsgFile
        {
            get
            {
                // Resolved from the ServiceLocator on first use and then cached.
                return _msgFile ?? (_msgFile = ServiceLocator.Resolve<IMSGFile>());
            }
        }
        public IMessageBroker MessageBrokerService
        {
            get
            {
                return _messageBrokerService ?? (_messageBrokerService = ServiceLocator.Resolve<IMessageBroker>());
            }
        }
        #endregion

        public VariableDialogViewModel(VariableModelService variableModelService,
           VariableDialogModelService variableDialogModelService,
           WertesatzModelService wertesatzModelService,
           DesignSpecService designSpecService,
           Model.VariableDialogModel variableDialogModel)
        {
            _variableDialogModelService = variableDialogModelService;
            _designSpecService = designSpecService;

            // SnapIn is created first because the ribbon bar view model is given it.
            SnapIn = new VariablePropertyViewModel(
                variableModelService,
                variableDialogModelService,
                wertesatzModelService,
                designSpecService,
                variableDialogModel);

            RibbonBarSnapIn = new VariableRibbonBarViewModel(
                variableModelService,
                variableDialogModelService,
                wertesatzModelService,
                designSpecService,
                SnapIn);

            // The info panel gets the same broker instance this view model registers with, so both
            // receive the same messages.
            Info = new VariableInfoViewModel(MessageBrokerService);

            // Registers the ribbon bar receiver only after all children exist.
            Initialize();
        }

        private void OnRibbonBarCommand(IVariableRibbonBarCommandMessage message)
        {
            // Both spec commands only re-raise Title, whose getter re-reads the specs; all other
            // commands are ignored.
            switch (message.Command)
            {
                case RIBBON_BAR_COMMAND.SELECTED_GLOBAL_SPECS:
                    OnPropertyChanged(() => Title);
                    break;
                case RIBBON_BAR_COMMAND.SELECTED_DETAIL_SPECS:
                    OnPropertyChanged(() => Title);
                    break;
            }
        }

        protected override void Initialize()
        {
            RegisterMessages();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();

            // After the receiver is removed, ribbon bar commands no longer raise Title changes
            // while the children are being disposed.
            UnregisterMessages();

            RibbonBarSnapIn.Dispose();
            SnapIn.Dispose();
            Info.Dispose();
        }

        public override void RegisterMessages()
        {
            base.RegisterMessages();

            MessageBrokerService.AddReceiver<IVariableRibbonBarCommandMessage>(OnRibbonBarCommand);
        }

        public override void UnregisterMessages()
        {
            base.UnregisterMessages();

            // Mirrors RegisterMessages so that the same handler is removed.
            MessageBrokerService.RemoveReceiver<IVariableRibbonBarCommandMessage>(OnRibbonBarCommand);
        }

        #region KeyPressed Command

        private RelayCommand _keyPressedF1Command;

        public RelayCommand KeyPressedF1Command
        {
            get
            {
                return _keyPressedF1Command ?? (_keyPressedF1Command = new RelayCommand(KeyPressedF1CommandMethod));
            }
        }

        private void KeyPressedF1CommandMethod(object param)
        {
            // Opens help with one id when IsArticleDialog is true and another otherwise.
            var guiid = VariableDialogModelService.IsArticleDialog ? "1010" : "1016";
            var help = new InterfaceHelp();
            help.StartHelp(guiid);
        }

        #endregion
    }
}

using System.Collections.ObjectModel;
using ElementManagerControl.Dialogs.Variable.Services;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    /// <summary>
    /// The ribbon of the variable dialog: each button sends its RIBBON_BAR_COMMAND as a
    /// VariableRibbonBarCommandMessage; the spec boxes send the chosen spec.
    /// </summary>
    public class VariableRibbonBarViewModel : ViewModelBaseDisposable
    {
        private readonly VariableModelService _variableModelService;
        private readonly VariableDialogModelService _variableDialogModelService;
        private readonly WertesatzModelService _wertesatzModelService;
        private readonly DesignSpecService _designSpecService;
        private readonly VariablePropertyViewModel _propertyViewModel;
        private IMessageBroker _messageBrokerService;
        private ISQLConnect _sqlConnect;
        private RelayCommand _ribbonBarCommand;
        private bool _isExpanded;
        private bool _isDetailsVisible = true;

        public VariableRibbonBarViewModel(VariableModelService variableModelService,
            VariableDialogModelService variableDialogModelService,
            WertesatzModelService wertesatzModelService,
            DesignSpecService designSpecService,
            VariablePropertyViewModel propertyViewModel)
        {
            _variableModelService = variableModelService;
            _variableDialogModelService = variableDialogModelService;
            _wertesatzModelService = wertesatzModelService;
            _designSpecService = designSpecService;
            _propertyViewModel = propertyViewModel;
            Data = new VariableRibbonBarData { Global_Spec = designSpecService.GlobalSpec, Detail_Spec = designSpecService.DetailSpec };
        }

        public IMessageBroker MessageBrokerService => _messageBrokerService ?? (_messageBrokerService = ServiceLocator.Resolve<IMessageBroker>());

        public ISQLConnect SqlConnect
        {
            get
            {
                if (_sqlConnect == null) ServiceLocator.TryResolve(out _sqlConnect);
                return _sqlConnect;
            }
        }

        public VariableRibbonBarTranslationViewModel Translation { get; } = new VariableRibbonBarTranslationViewModel();

        /// <summary>
        /// The chosen global and detail spec.
        /// </summary>
        public VariableRibbonBarData Data { get; }

        public ObservableCollection<DataListElement> Specs => DesignSpecPrimCollection.GetDistinctNameList(SqlConnect);

        public bool IsArticleDialog => _variableDialogModelService.IsArticleDialog;

        public bool IsSaveEnabled => _variableModelService.IsChanged || _wertesatzModelService.IsChanged;

        public bool IsResolveSpecConflictsEnabled => _designSpecService.IsApplied && _propertyViewModel.HasToResolveSpecConflicts();

        /// <summary>
        /// The button's command is its parameter, e.g. RIBBON_BAR_COMMAND.SAVE.
        /// </summary>
        public RelayCommand RibbonBarCommand => _ribbonBarCommand ?? (_ribbonBarCommand = new RelayCommand(p => Send((RIBBON_BAR_COMMAND)p)));

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                OnPropertyChanged(() => IsExpanded);
                Send(RIBBON_BAR_COMMAND.TOGGLE_EXPAND, value);
            }
        }

        public bool IsDetailsVisible
        {
            get { return _isDetailsVisible; }
            set
            {
                _isDetailsVisible = value;
                OnPropertyChanged(() => IsDetailsVisible);
                Send(RIBBON_BAR_COMMAND.TOGGLE_DETAILS, value);
            }
        }

        public string GlobalSpec
        {
            get { return Data.Global_Spec; }
            set
            {
                Data.Global_Spec = value;
                OnPropertyChanged(() => GlobalSpec);
                Send(RIBBON_BAR_COMMAND.SELECTED_GLOBAL_SPECS, false, value);
            }
        }

        public string DetailSpec
        {
            get { return Data.Detail_Spec; }
            set
            {
                Data.Detail_Spec = value;
                OnPropertyChanged(() => DetailSpec);
                Send(RIBBON_BAR_COMMAND.SELECTED_DETAIL_SPECS, false, value);
            }
        }

        /// <summary>
        /// Applying and discarding end the dialog.
        /// </summary>
        private void Send(RIBBON_BAR_COMMAND command, bool toggle = false, string value = null)
        {
            MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(new VariableRibbonBarCommandMessage { Command = command, Toggle = toggle, Value = value });
            if (command == RIBBON_BAR_COMMAND.APPLY || command == RIBBON_BAR_COMMAND.DISCARD)
            {
                MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(new VariableRibbonBarCommandMessage { Command = RIBBON_BAR_COMMAND.CLOSE });
            }
            OnPropertyChanged(() => IsSaveEnabled);
            OnPropertyChanged(() => IsResolveSpecConflictsEnabled);
        }
    }
}

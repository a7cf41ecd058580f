/*
 * Backs the variable dialog's ribbon by turning button clicks and spec selections into
 * VariableRibbonBarCommandMessage objects, which it hands to the message broker for
 * IVariableRibbonBarCommandMessage receivers. The chosen specs live in Data, which starts from the
 * design spec service's values. The GlobalSpec and DetailSpec setters write there before they
 * notify the view and send the new value. The broker and the SQL connection are resolved through
 * ServiceLocator on first use, and the spec list is read through that connection.
 */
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
        private IMessageBroker _messageBrokerService;
        private ISQLConnect _sqlConnect;
        private RelayCommand _ribbonBarCommand;

        public VariableRibbonBarViewModel(VariableModelService variableModelService,
            VariableDialogModelService variableDialogModelService,
            WertesatzModelService wertesatzModelService,
            DesignSpecService designSpecService,
            VariablePropertyViewModel propertyViewModel)
        {
            // Data takes the spec service's values at construction; after that it changes only
            // through the GlobalSpec and DetailSpec setters.
            Data = new VariableRibbonBarData { Global_Spec = designSpecService.GlobalSpec, Detail_Spec = designSpecService.DetailSpec };
        }

        /// <summary>
        /// The broker is resolved once, on first use, and the same instance is reused for every
        /// later message.
        /// </summary>
        public IMessageBroker MessageBrokerService => _messageBrokerService ?? (_messageBrokerService = ServiceLocator.Resolve<IMessageBroker>());

        public ISQLConnect SqlConnect
        {
            get
            {
                // TryResolve may leave the field null; the getter then returns null, and the next
                // access tries to resolve it again.
                if (_sqlConnect == null) ServiceLocator.TryResolve(out _sqlConnect);
                return _sqlConnect;
            }
        }

        public VariableRibbonBarTranslationViewModel Translation { get; } = new VariableRibbonBarTranslationViewModel();

        /// <summary>
        /// The chosen global and detail spec.
        /// </summary>
        public VariableRibbonBarData Data { get; }

        /// <summary>
        /// Each read queries the distinct spec names through SqlConnect again; nothing is cached
        /// here.
        /// </summary>
        public ObservableCollection<DataListElement> Specs => DesignSpecPrimCollection.GetDistinctNameList(SqlConnect);

        /// <summary>
        /// The button's command is its parameter, e.g. RIBBON_BAR_COMMAND.SAVE.
        /// </summary>
        public RelayCommand RibbonBarCommand => _ribbonBarCommand ?? (_ribbonBarCommand = new RelayCommand(p => Send((RIBBON_BAR_COMMAND)p)));

        public string GlobalSpec
        {
            get { return Data.Global_Spec; }
            set
            {
                Data.Global_Spec = value;
                OnPropertyChanged(() => GlobalSpec);
                // The message goes out after Data is updated, so Data already holds the value that
                // the message carries.
                Send(RIBBON_BAR_COMMAND.SELECTED_GLOBAL_SPECS, value);
            }
        }

        public string DetailSpec
        {
            get { return Data.Detail_Spec; }
            set
            {
                Data.Detail_Spec = value;
                OnPropertyChanged(() => DetailSpec);
                // The order is the same as in GlobalSpec: store, notify, then send.
                Send(RIBBON_BAR_COMMAND.SELECTED_DETAIL_SPECS, value);
            }
        }

        /// <summary>
        /// Applying and discarding end the dialog.
        /// </summary>
        private void Send(RIBBON_BAR_COMMAND command, string value = null)
        {
            // Value stays null for button commands; only the spec setters pass a value.
            MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(new VariableRibbonBarCommandMessage { Command = command, Value = value });
            // APPLY and DISCARD get a separate CLOSE message, which is handed to the broker only
            // after the command message itself.
            if (command == RIBBON_BAR_COMMAND.APPLY || command == RIBBON_BAR_COMMAND.DISCARD)
            {
                MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(new VariableRibbonBarCommandMessage { Command = RIBBON_BAR_COMMAND.CLOSE });
            }
        }
    }
}

/*
 * Holds the state and commands behind an element manager ribbon bar in a WPF MVVM view. Boolean
 * flags set by the host are exposed both as bools and as derived Visibility values, and a setter
 * notifies the derived Visibility properties named in its body so bindings re-read them. The
 * enabled state of Save, Rename, Delete, New Order, New Variable and New Variable Family goes
 * through GuiRightsHaveFlags, which prefers the resolved user rights over the locally stored flag.
 * Tagged button clicks become RibbonBarCommandMessage instances sent through the message broker,
 * while the OK and Cancel style buttons raise plain .NET events for the host. Broker subscriptions
 * exist only between RegisterMessages and UnregisterMessages.
 */
using ElementManagerControl.Services.Message;
using imos.MVVMHelper;
using System.Windows;
using WPFFramework.Services;
using WPFFramework.HelperClassen;
using WPFFramework.Services.FolderTree.Constraints;
using WPFFramework.Services.Message;
using ElementManagerControl.Services;

namespace ElementManagerControl.ViewModel
  {
  public class RibbonBarViewModel : ViewModelBaseTranslate, IFolderItemViewModel
    {
    #region Private Member

    /// <summary>
    /// Resolved from the ServiceLocator in the constructor and left null when no broker is
    /// registered; RegisterMessages and UnregisterMessages then skip all subscription work.
    /// </summary>
    IMessageBroker _messageBroker;

    /// <summary>
    /// Starts true; the constructor clears it when the resolved API object is an
    /// imosGenAPIInterface.
    /// </summary>
    private bool _isVariablesVisible = true;
    
    private bool _isApplyEnabled = true;

    private bool _isOkCancelVisible;

    private bool _isOrganizerOkCancelVisible;

    private bool _isOkCancelEnable;

    private bool _isControlOkVisible;

    private bool _isOkControlEnable;

    /// <summary>
    /// Starts true, so the Close button shows unless the host turns it off.
    /// </summary>
    private bool _isControlCloseVisibile = true;

    private bool _isVisible = true;

    private bool _isSaveEnabled;

    private bool _isRenameEnabled;

    private bool _isDeleteEnabled;

    private bool _isNewOrderEnabled;

    private bool _isNewOrderVisible;

    private bool _isItem;

    private bool _isNewVariableEnabled;

    private bool _isNewVariableVisible;

    private bool _isNewVariableFamilyEnabled;

    private bool _isNewVariableFamilyVisible;

    private bool _FXFLinkVisible;

    private bool _isCreateCatalogVisible;

    /// <summary>
    /// Starts true; later changes come from the host or from an
    /// IRibbonEnableCreateCatalogButtonMessage.
    /// </summary>
    private bool _isCreateCatalogEnabled = true;

    /// <summary>
    /// Starts true, so GuiRightsHaveFlags consults the resolved user rights unless the host
    /// switches this off.
    /// </summary>
    private bool _userRightsEnabled = true;

    /// <summary>
    /// Visibility.Visible is the enum's zero value, so this field would start as Visible; the
    /// constructor sets Collapsed so the preview button starts hidden.
    /// </summary>
    private System.Windows.Visibility _previewvisibility;

    /// <summary>
    /// Resolved in the constructor; while it is null, GuiRightsHaveFlags falls back to the stored
    /// Is*Enabled flags.
    /// </summary>
    protected IImosUserRights _userRights;

    #endregion Private Member

    #region Public Member

    public bool IsVariablesVisible
      {
      get
        {
        return _isVariablesVisible;
        }
      set
        {
        _isVariablesVisible = value;
        // Only the derived IsVariablesVisibility is notified, because that is the value the view
        // binds to; no change is raised for the bool itself.
        OnPropertyChanged(() => IsVariablesVisibility);
        }
      }

    /// <summary>
    /// Maps the flag to Visible or Collapsed; Collapsed also removes the space the variables group
    /// would take.
    /// </summary>
    public Visibility IsVariablesVisibility
      {
      get
        {
        if(_isVariablesVisible)
          {
          return Visibility.Visible;
          }

        return Visibility.Collapsed;
        }
      }

    public bool IsApplyEnabled
      {
      get
        {
        return _isApplyEnabled;
        }
      set
        {
        SetProperty(ref _isApplyEnabled, value, () => IsApplyEnabled);
        }
      }

    public bool IsOkCancelVisible
      {
      get
        {
        return _isOkCancelVisible;
        }
      set
        {
        // The backing field is stored before notifying so the derived getters read the new value.
        _isOkCancelVisible = value;
        OnPropertyChanged(() => OkCancelVisibility);
        // ControlOkVisibility also reads this flag, so showing the OK/Cancel pair hides the single
        // control OK button in the same step.
        OnPropertyChanged(() => ControlOkVisibility);
        }
      }

    public bool IsOrganizerOkCancelVisible
      {
      get
        {
        return _isOrganizerOkCancelVisible;
        }
      set
        {
        _isOrganizerOkCancelVisible = value;
        OnPropertyChanged(() => OrganizerOkCancelVisibility);
        }
      }

    public bool IsOkCancelEnable
      {
      get
        {
        return _isOkCancelEnable;
        }
      set
        {
        // Raises its own notification on every set, even when the value is unchanged, unlike the
        // SetProperty based setters.
        _isOkCancelEnable = value;
        OnPropertyChanged(() => IsOkCancelEnable);
        }
      }

    public bool IsControlCloseVisibile
      {
      get
        {
        return _isControlCloseVisibile;
        }
      set
        {
        _isControlCloseVisibile = value;
        OnPropertyChanged(() => ControlCloseVisibility);
        }
      }

    public Visibility ControlCloseVisibility
      {
      get
        {
        if(_isControlCloseVisibile)
          {
          return Visibility.Visible;
          }

        return Visibility.Collapsed;
        }
      }

    /// <summary>
    /// Recomputed on every read from the application setting SHOW_ORGANIZER_RIBBON_TAB and never
    /// notified, so a changed setting shows only when the binding re-reads it.
    /// </summary>
    public Visibility OrganizerTabVisibility
      {
      get
        {
        Visibility isOrganizerTabVisible = Visibility.Collapsed;
        IApplicationSettings settings;
        // Without a registered IApplicationSettings service the tab stays Collapsed.
        if(ServiceLocator.TryResolve(out settings))
          {
          object settingObj = settings.GetSetting("SHOW_ORGANIZER_RIBBON_TAB");
          // Only a boxed bool true makes the tab visible; a missing setting, a null, a string such
          // as "true" or a bool false all leave it Collapsed.
          if(settingObj != null && settingObj is bool && (bool)settingObj == true)
            {
            isOrganizerTabVisible = Visibility.Visible;
            }

          }

        return isOrganizerTabVisible;
        }
      }

    public Visibility OrganizerOkCancelVisibility
      {
      get
        {
        if(_isOrganizerOkCancelVisible)
          {
          return Visibility.Visible;
          }

        return Visibility.Collapsed;
        }
      }

    public Visibility OkCancelVisibility
      {
      get
        {
        if(_isOkCancelVisible)
          {
          return Visibility.Visible;
          }

        return Visibility.Collapsed;
        }
      }

    /// <summary>
    /// Follows _isOkControlEnable alone, unlike ControlOkVisibility, which also depends on the
    /// OK/Cancel pair and IsControlOkVisible.
    /// </summary>
    public Visibility OkControlVisibility
      {
      get
        {
        if(_isOkControlEnable)
          {
          return Visibility.Visible;
          }

        return Visibility.Collapsed;
        }
      }


    public bool IsControlOkVisible
      {
      get
        {
        return _isControlOkVisible;
        }
      set
        {
        _isControlOkVisible = value;
        OnPropertyChanged(() => ControlOkVisibility);
        }
      }

    public Visibility ControlOkVisibility
      {
      get
        {
        // All three conditions must hold: with IsOkCancelVisible false, IsOkControlEnable true and
        // IsControlOkVisible true the button is Visible; turning IsOkCancelVisible on makes it
        // Collapsed, whatever the other two say.
        if(!_isOkCancelVisible && IsOkControlEnable && _isControlOkVisible)
          {
          return Visibility.Visible;
          }

        return Visibility.Collapsed;
        }
      }

    public bool IsVisible
      {
      get
        {
        return _isVisible;
        }
      set
        {
        SetProperty(ref _isVisible, value, () => IsVisible);
        }
      }

    /// <summary>
    /// The getter always reports false, so the value is never stored and each selection arrives as
    /// a fresh set to true.
    /// </summary>
    public bool IsOrganizerSelected
      {
      get
        {
        return false;
        }
      set
        {
        // Setting true acts like a click on the control Cancel button and raises
        // OnRibbonBarControlCancelButtonClickEvent; setting false does nothing.
        if(value == true)
          {
          RibbonBarControlCancelButtonClickMethod(null);
          }
        }
      }

    public bool IsOkControlEnable
      {
      get
        {
        return _isOkControlEnable;
        }
      set
        {
        _isOkControlEnable = value;
        OnPropertyChanged(() => IsOkControlEnable);
        // ControlOkVisibility reads this flag, so it is notified together with the flag itself.
        OnPropertyChanged(() => ControlOkVisibility);
        }
      }

    public bool IsSaveEnabled
      {
      get
        {
        // When user rights apply, the Save right decides and _isSaveEnabled is ignored; otherwise
        // the stored flag is returned.
        return GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.Save, _isSaveEnabled);
        }
      set
        {
        // The stored flag only affects the result while rights do not apply, so setting it false
        // leaves Save enabled for a user whose GuiRights include Save.
        _isSaveEnabled = value;
        OnPropertyChanged(() => IsSaveEnabled);
        }
      }

    public bool IsRenameEnabled
      {
      get
        {
        // Same rule as IsSaveEnabled, using the Rename right.
        return GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.Rename, _isRenameEnabled);
        }
      set
        {
        _isRenameEnabled = value;
        OnPropertyChanged(() => IsRenameEnabled);
        }
      }

    public bool IsDeleteEnabled
      {
      get
        {
        // Same rule as IsSaveEnabled, using the Delete right.
        return GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.Delete, _isDeleteEnabled);
        }
      set
        {
        _isDeleteEnabled = value;
        OnPropertyChanged(() => IsDeleteEnabled);
        }
      }

    public bool IsNewOrderEnabled
      {
      get
        {
        // Same rule as IsSaveEnabled, using the NewOrder right.
        return GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.NewOrder, _isNewOrderEnabled);
        }
      set
        {
        _isNewOrderEnabled = value;
        OnPropertyChanged(() => IsNewOrderEnabled);
        }
      }

    public bool IsNewOrderVisible
      {
      get
        {
        return _isNewOrderVisible;
        }
      set
        {
        _isNewOrderVisible = value;
        OnPropertyChanged(() => IsNewOrderVisible);
        // NewOrderVisibility is derived from this flag and needs its own notification.
        OnPropertyChanged(() => NewOrderVisibility);
        }
      }

    public Visibility NewOrderVisibility
      {
      get
        {
        if(_isNewOrderVisible == false)
          {
          return Visibility.Collapsed;
          }

        return Visibility.Visible;
        }
      }

    public bool IsItem
      {
      get
        {
        return _isItem;
        }
      set
        {
        _isItem = value;
        OnPropertyChanged(() => IsItem);
        }
      }

    public bool IsNewVariableEnabled
      {
      get
        {
        // Same rule as IsSaveEnabled, using the NewVariable right.
        return GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.NewVariable, _isNewVariableEnabled);
        }
      set
        {
        _isNewVariableEnabled = value;
        OnPropertyChanged(() => IsNewVariableEnabled);
        }
      }

    public bool IsNewVariableVisible
      {
      get
        {
        return _isNewVariableVisible;
        }
      set
        {
        _isNewVariableVisible = value;
        OnPropertyChanged(() => IsNewVariableVisible);
        OnPropertyChanged(() => NewVariableVisibility);
        }
      }

    public Visibility NewVariableVisibility
      {
      get
        {
        if(IsNewVariableVisible == false)
          {
          return Visibility.Collapsed;
          }

        return Visibility.Visible;
        }
      }

    public bool IsNewVariableFamilyEnabled
      {
      get
        {
        // Gated by the NewVariable right as well, so with rights active this property and
        // IsNewVariableEnabled always report the same value.
        return GuiRightsHaveFlags(ImosUserRights.GuiFunctionality.NewVariable, _isNewVariableFamilyEnabled);
        }
      set
        {
        _isNewVariableFamilyEnabled = value;
        OnPropertyChanged(() => IsNewVariableFamilyEnabled);
        }
      }

    public bool IsNewVariableFamilyVisible
      {
      get
        {
        return _isNewVariableFamilyVisible;
        }
      set
        {
        _isNewVariableFamilyVisible = value;
        OnPropertyChanged(() => IsNewVariableFamilyVisible);
        OnPropertyChanged(() => NewVariableFamilyVisibility);
        }
      }

    public Visibility NewVariableFamilyVisibility
      {
      get
        {
        if(IsNewVariableFamilyVisible == false)
          {
          return Visibility.Collapsed;
          }
        return Visibility.Visible;
        }
      }

    public bool FXFLinkVisible
      {
      get
        {
        return _FXFLinkVisible;
        }
      set
        {
        _FXFLinkVisible = value;
        OnPropertyChanged(() => FXFLinkVisible);
        OnPropertyChanged(() => FXFLinkVisibility);
        }
      }

    public Visibility FXFLinkVisibility
      {
      get
        {
        if(FXFLinkVisible == false)
          {
          return Visibility.Collapsed;
          }

        return Visibility.Visible;
        }
      }

    public bool IsCreateCatalogVisible
      {
      get
        {
        return _isCreateCatalogVisible;
        }
      set
        {
        _isCreateCatalogVisible = value;
        OnPropertyChanged(() => IsCreateCatalogVisible);
        OnPropertyChanged(() => CreateCatalogVisibility);
        }
      }

    public Visibility CreateCatalogVisibility
      {
      get
        {
        if(IsCreateCatalogVisible == false)
          {
          return Visibility.Collapsed;
          }

        return Visibility.Visible;
        }
      }

    public bool IsCreateCatalogEnabled
      {
      get
        {
        return _isCreateCatalogEnabled;
        }
      set
        {
        // SetProperty stores the value and notifies; the message handler
        // OnEnableCreateCatalogButton also writes through here.
        SetProperty(ref _isCreateCatalogEnabled, value, () => IsCreateCatalogEnabled);
        }
      }

    /// <summary>
    /// Written by the IRibbonShowPreviewButton handler with the Visibility carried in the message.
    /// </summary>
    public Visibility PreviewVisibility
      {
      get
        {
        return _previewvisibility;
        }

      set
        {
        _previewvisibility = value;
        OnPropertyChanged(() => PreviewVisibility);
        }
      }


    #endregion

    #region Event

    /// <summary>
    /// Each event is raised by its matching RelayCommand handler below with EventArgs.Empty and
    /// this instance as sender; nothing happens when no handler is attached.
    /// </summary>
    public event System.EventHandler OnRibbonBarOkButtonClickEvent;

    public event System.EventHandler OnRibbonBarCancelButtonClickEvent;

    public event System.EventHandler OnRibbonBarOrganizerOkButtonClickEvent;

    public event System.EventHandler OnRibbonBarOrganizerCancelButtonClickEvent;

    public event System.EventHandler OnRibbonBarControlOkButtonClickEvent;

    public event System.EventHandler OnRibbonBarControlCancelButtonClickEvent;

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor.
    /// </summary>
    public RibbonBarViewModel()
      {
      // TryResolve leaves the field null on failure, which the null checks in RegisterMessages,
      // UnregisterMessages and GuiRightsHaveFlags rely on.
      ServiceLocator.TryResolve(out _messageBroker);
      ServiceLocator.TryResolve(out _userRights);
      IimosAPIInterface imosApi;
      if(ServiceLocator.TryResolve(out imosApi))
        {
        // Only this API type hides the variables group; any other resolved API keeps the default
        // of true.
        if(imosApi is imosGenAPIInterface)
          {
          IsVariablesVisible = false;
          }
        }
      // Set through the property so a binding already attached sees Collapsed.
      PreviewVisibility = Visibility.Collapsed;
      }

    #endregion


    #region Ribbon bar button command

    RelayCommand _ribbonBarButtonClick;

    /// <summary>
    /// Ribbon bar button command relay.
    /// </summary>
    public RelayCommand RibbonBarButtonClick
      {
      get
        {
        // The command is created on first read and added to the inherited Commands collection
        // once; later reads return the same instance.
        if(_ribbonBarButtonClick == null)
          {
          // The XAML passes the button tag as the command parameter, which
          // RibbonBarButtonClickMethod maps to a command.
          _ribbonBarButtonClick = new RelayCommand(RibbonBarButtonClickMethod);
          this.Commands.Add(_ribbonBarButtonClick);
          }

        return _ribbonBarButtonClick;
        }
      }

    #endregion

    #region messages

    /// <summary>
    /// Should be implemented by all inheriting classes. In this methode is your class registerd an all messages they react to.
    /// </summary>
    public override void RegisterMessages()
      {
      // The base registration runs first, and UnregisterMessages removes receivers before calling
      // the base, mirroring this order.
      base.RegisterMessages();
      if(_messageBroker != null)
        {
        // The same method groups are passed to RemoveReceiver in UnregisterMessages, so the broker
        // can match the pairs.
        _messageBroker.AddReceiver<ICtrlSButtonPressMessage>(CtrSButtonPressed);
        _messageBroker.AddReceiver<ImosUserRights.IUpdatedUserRightsMessage>(RefreshButtons);
        _messageBroker.AddReceiver<IRibbonShowPreviewButton>(ShowPreviewButton);
        _messageBroker.AddReceiver<IRibbonEnableCreateCatalogButtonMessage>(OnEnableCreateCatalogButton);
        }
      }

    /// <summary>
    /// Should be implemented by all inheriting classes. In this methode is your class deregisterd from all messages they react to.
    /// </summary>
    public override void UnregisterMessages()
      {
      if(_messageBroker != null)
        {
        _messageBroker.RemoveReceiver<ICtrlSButtonPressMessage>(CtrSButtonPressed);
        _messageBroker.RemoveReceiver<ImosUserRights.IUpdatedUserRightsMessage>(RefreshButtons);
        _messageBroker.RemoveReceiver<IRibbonShowPreviewButton>(ShowPreviewButton);
        _messageBroker.RemoveReceiver<IRibbonEnableCreateCatalogButtonMessage>(OnEnableCreateCatalogButton);
        }

      // Base unregistration runs last, after this class's receivers are gone.
      base.UnregisterMessages();
      }

    /// <summary>
    /// Notifies that ctrl-S button has been pressed, if save enabled: invokes RibbonBarButtonClickMethod.
    /// </summary>
    /// <param name="message">Has no meaningful content</param>
    private void CtrSButtonPressed(ICtrlSButtonPressMessage message)
      {
      // Goes through the getter, so Ctrl+S obeys the same user rights gating as the Save button.
      if(IsSaveEnabled == true)
        {
        // Uses the same "Save" tag as the ribbon button, so both paths send SAVE_ELEMENT.
        RibbonBarButtonClickMethod("Save");
        }
      }

    /// <summary>
    /// Raises change notifications for each rights-gated property so bindings re-run
    /// GuiRightsHaveFlags against the updated rights; the stored flags are not touched.
    /// </summary>
    private void RefreshButtons(ImosUserRights.IUpdatedUserRightsMessage message)
      {
      OnPropertyChanged(() => IsSaveEnabled);
      OnPropertyChanged(() => IsDeleteEnabled);
      OnPropertyChanged(() => IsNewOrderEnabled);
      OnPropertyChanged(() => IsNewVariableEnabled);
      OnPropertyChanged(() => IsNewVariableFamilyEnabled);
      OnPropertyChanged(() => IsRenameEnabled);
      }

    private void ShowPreviewButton(IRibbonShowPreviewButton message)
      {
      // A null message is ignored and the current preview visibility stays.
      if(message != null)
        {
        PreviewVisibility = message.ShowItem;
        }
      }

    private void OnEnableCreateCatalogButton(IRibbonEnableCreateCatalogButtonMessage message)
      {
      if(message != null)
        {
        // Goes through the property, so the change is only notified when the value differs.
        IsCreateCatalogEnabled = message.EnableItem;
        }
      }

    /// <summary>
    /// Sends the ribbon bar command matching the button tag.
    /// </summary>
    /// <param name="param"></param>
    private void RibbonBarButtonClickMethod(object param)
      {
      // A non-string parameter becomes null and, like an empty tag, sends nothing.
      string buttonTag = param as string;

      if(string.IsNullOrEmpty(buttonTag) == false)
        {
        // A new message is built per click, so no command value carries over between clicks.
        IRibbonBarCommandMessage message = new RibbonBarCommandMessage();

        switch(buttonTag)
          {
          case "Help":
            message.Command = RIBBON_BAR_COMMAND.HELP;
            break;

          case "About":
            message.Command = RIBBON_BAR_COMMAND.ABOUT;
            break;

          case "Save":
            message.Command = RIBBON_BAR_COMMAND.SAVE_ELEMENT;
            break;

          case "Save_As":
            message.Command = RIBBON_BAR_COMMAND.SAVE_AS_ELEMENT;
            break;

          case "Delete":
            message.Command = RIBBON_BAR_COMMAND.DELETE;
            break;

          case "Rename":
            message.Command = RIBBON_BAR_COMMAND.RENAME;
            break;

          case "New_Order":
            message.Command = RIBBON_BAR_COMMAND.NEW_ORDER;
            break;

          case "New_Variable":
            message.Command = RIBBON_BAR_COMMAND.NEW_VARIABLE;
            break;

          case "New_Variable_Family":
            message.Command = RIBBON_BAR_COMMAND.NEW_VARIABLE_FAMILY;
            break;

          case "Favourite":
            message.Command = RIBBON_BAR_COMMAND.FAVOURITE;
            break;

          // Opens the variable dialog directly through the API with the window handle of the UI
          // dispatcher instead of assigning a command.
          case "VariableDialog":
            IimosAPIInterface api;
            // Without a registered IimosAPIInterface the click has no effect.
            if(ServiceLocator.TryResolve(out api))
              {
              api.ShowVariableDialog(this.UIDispatcher.WindowHandle);
              }

            break;

          case "RefreshView":
            message.Command = RIBBON_BAR_COMMAND.REFRESH_VIEW;
            break;

          case "3DPreview":
            message.Command = RIBBON_BAR_COMMAND.ELEMENT_PREVIEW;
            break;

          case "Feedback":
            message.Command = RIBBON_BAR_COMMAND.FEEDBACK;
            break;

          case "FXFLink":
            message.Command = RIBBON_BAR_COMMAND.FXFLink;
            break;

          case "CreateCatalog":
            message.Command = RIBBON_BAR_COMMAND.CREATE_CATALOG;
            break;

          // Unknown tags assign no command.
          default:
            break;
          }

        // The broker is reached only when Command holds something other than NONE; the
        // VariableDialog and unknown-tag paths assign nothing, so they rely on the message's
        // initial Command.
        if(message.Command != RIBBON_BAR_COMMAND.NONE)
          {
          // The message is handed to the broker, whose receivers for IRibbonBarCommandMessage
          // perform the actual action.
          _messageBroker.TryReceive(message);
          }
        }
      }

    #endregion

    #region Ribbon variable list button command

    RelayCommand _ribbonVariableListButtonClick;

    /// <summary>
    /// Ribbon variable list button command relay.
    /// </summary>
    public RelayCommand RibbonVariableListButtonClick
      {
      get
        {
        if(_ribbonVariableListButtonClick == null)
          {
          _ribbonVariableListButtonClick = new RelayCommand(RibbonVariableListButtonClickMethod);
          this.Commands.Add(_ribbonVariableListButtonClick);
          }

        return _ribbonVariableListButtonClick;
        }
      }

    private void RibbonVariableListButtonClickMethod(object obj)
      {
      }

    #endregion

    #region Ribbon favourite list button command

    RelayCommand _ribbonFavouriteLisButtonClick;

    /// <summary>
    /// Ribbon favourite list button command relay.
    /// </summary>
    public RelayCommand RibbonFavouriteListButtonClick
      {
      get
        {
        if(_ribbonFavouriteLisButtonClick == null)
          {
          _ribbonFavouriteLisButtonClick = new RelayCommand(RibbonFavouriteListButtonClickMethod);
          this.Commands.Add(_ribbonFavouriteLisButtonClick);
          }

        return _ribbonFavouriteLisButtonClick;
        }
      }

    private void RibbonFavouriteListButtonClickMethod(object obj)
      {
      }

    #endregion

    #region Ribbon bar ok button command

    RelayCommand _ribbonBarOkButtonClick;

    /// <summary>
    /// Ribbon bar ok button command relay.
    /// </summary>
    public RelayCommand RibbonBarOkButtonClick
      {
      get
        {
        if(_ribbonBarOkButtonClick == null)
          {
          _ribbonBarOkButtonClick = new RelayCommand(RibbonBarOkButtonClickMethod);
          this.Commands.Add(_ribbonBarOkButtonClick);
          }

        return _ribbonBarOkButtonClick;
        }
      }

    private void RibbonBarOkButtonClickMethod(object param)
      {
      // The null check keeps a click from throwing when the host has not subscribed.
      if(OnRibbonBarOkButtonClickEvent != null)
        {
        OnRibbonBarOkButtonClickEvent(this, System.EventArgs.Empty);
        }
      }

    #endregion

    #region Ribbon bar organizer ok button command

    RelayCommand _ribbonBarOrganizerOkButtonClick;

    /// <summary>
    /// Ribbon bar organizer ok button command relay.
    /// </summary>
    public RelayCommand RibbonBarOrganizerOkButtonClick
      {
      get
        {
        if(_ribbonBarOrganizerOkButtonClick == null)
          {
          _ribbonBarOrganizerOkButtonClick = new RelayCommand(RibbonBarOrganizerOkButtonClickMethod);
          this.Commands.Add(_ribbonBarOrganizerOkButtonClick);
          }

        return _ribbonBarOrganizerOkButtonClick;
        }
      }

    private void RibbonBarOrganizerOkButtonClickMethod(object param)
      {
      // Raised independently of OnRibbonBarOkButtonClickEvent; subscribers decide which of the two
      // OK paths they handle.
      if(OnRibbonBarOrganizerOkButtonClickEvent != null)
        {
        OnRibbonBarOrganizerOkButtonClickEvent(this, System.EventArgs.Empty);
        }
      }

    #endregion

    #region Ribbon bar cancel button command

    RelayCommand _ribbonBarCancelButtonClick;

    /// <summary>
    /// Ribbon bar cancel button command relay.
    /// </summary>
    public RelayCommand RibbonBarCancelButtonClick
      {
      get
        {
        if(_ribbonBarCancelButtonClick == null)
          {
          _ribbonBarCancelButtonClick = new RelayCommand(RibbonBarCancelButtonClickMethod);
          this.Commands.Add(_ribbonBarCancelButtonClick);
          }

        return _ribbonBarCancelButtonClick;
        }
      }

    private void RibbonBarCancelButtonClickMethod(object param)
      {
      if(OnRibbonBarCancelButtonClickEvent != null)
        {
        OnRibbonBarCancelButtonClickEvent(this, System.EventArgs.Empty);
        }
      }

    #endregion

    #region Ribbon bar organizer cancel button command

    RelayCommand _ribbonBarOrganizerCancelButtonClick;

    /// <summary>
    /// Ribbon bar organizer cancel button command relay.
    /// </summary>
    public RelayCommand RibbonBarOrganizerCancelButtonClick
      {
      get
        {
        if(_ribbonBarOrganizerCancelButtonClick == null)
          {
          _ribbonBarOrganizerCancelButtonClick = new RelayCommand(RibbonBarOrganizerCancelButtonClickMethod);
          this.Commands.Add(_ribbonBarOrganizerCancelButtonClick);
          }

        return _ribbonBarOrganizerCancelButtonClick;
        }
      }

    private void RibbonBarOrganizerCancelButtonClickMethod(object param)
      {
      if(OnRibbonBarOrganizerCancelButtonClickEvent != null)
        {
        OnRibbonBarOrganizerCancelButtonClickEvent(this, System.EventArgs.Empty);
        }
      }

    #endregion

    #region Ribbon bar control ok button command

    RelayCommand _ribbonBarControlOkButtonClick;

    /// <summary>
    /// Ribbon bar control ok button command relay.
    /// </summary>
    public RelayCommand RibbonBarControlOkButtonClick
      {
      get
        {
        if(_ribbonBarControlOkButtonClick == null)
          {
          _ribbonBarControlOkButtonClick = new RelayCommand(RibbonBarControlOkButtonClickMethod);
          this.Commands.Add(_ribbonBarControlOkButtonClick);
          }

        return _ribbonBarControlOkButtonClick;
        }
      }

    private void RibbonBarControlOkButtonClickMethod(object param)
      {
      if(OnRibbonBarControlOkButtonClickEvent != null)
        {
        OnRibbonBarControlOkButtonClickEvent(this, System.EventArgs.Empty);
        }
      }

    #endregion

    #region Ribbon bar control cancel button command

    RelayCommand _ribbonBarControlCancelButtonClick;

    /// <summary>
    /// Ribbon bar control cancel button command relay.
    /// </summary>
    public RelayCommand RibbonBarControlCancelButtonClick
      {
      get
        {
        if(_ribbonBarControlCancelButtonClick == null)
          {
          _ribbonBarControlCancelButtonClick = new RelayCommand(RibbonBarControlCancelButtonClickMethod);
          this.Commands.Add(_ribbonBarControlCancelButtonClick);
          }

        return _ribbonBarControlCancelButtonClick;
        }
      }

    private void RibbonBarControlCancelButtonClickMethod(object param)
      {
      // Also reached through IsOrganizerSelected, which passes null as the parameter.
      if(OnRibbonBarControlCancelButtonClickEvent != null)
        {
        OnRibbonBarControlCancelButtonClickEvent(this, System.EventArgs.Empty);
        }
      }

    #endregion

    #region Methods

    /// <summary>
    /// Method to disable btuttons. Use this when elementcontrol are not on top of the ribbonbar.
    /// </summary>
    public void DisableButtons()
      {
      // Only the stored flags change; each setter raises its own notification, and while user
      // rights apply the getters still return the rights values.
      this.IsSaveEnabled = false;
      this.IsRenameEnabled = false;
      this.IsDeleteEnabled = false;
      this.IsNewOrderEnabled = false;
      this.IsNewVariableEnabled = false;
      this.IsNewVariableFamilyEnabled = false;

      }

    /// <summary>
    /// Setting it raises no notification, so bound Is*Enabled properties pick up the change only at
    /// their next PropertyChanged, such as from RefreshButtons.
    /// </summary>
    public bool UserRightsEnabled
      {
      get
        {
        return _userRightsEnabled;
        }

      set
        {
        _userRightsEnabled = value;
        }
      }

    /// <summary>
    /// Returns the rights-based answer only when a rights object was resolved, it reports
    /// IsElementManagerVisible and UserRightsEnabled is true; in any other case it returns
    /// defaultValue unchanged.
    /// </summary>
    protected bool GuiRightsHaveFlags(ImosUserRights.GuiFunctionality flags, bool defaultValue)
      {
      bool hasFlags;
      if(_userRights != null && _userRights.IsElementManagerVisible && UserRightsEnabled)
        {
        // Enum.HasFlag needs every bit of flags to be set in GuiRights, so a combined value such
        // as Save and Delete yields true only if both rights are present.
        hasFlags = _userRights.GuiRights.HasFlag(flags);
        }
      else
        {
        hasFlags = defaultValue;
        }

      return hasFlags;
      }


    #endregion // Methods
    }
  }

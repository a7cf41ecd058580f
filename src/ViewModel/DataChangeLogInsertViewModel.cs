/*
 * A view model for a modal dialog that asks for a change-log remark. It has no view-model base
 * class, so it resolves an IMSGFile itself and provides its own Translate. Callers set the title
 * and message, call ShowDialog, then read DataChangeLogText. No property raises change
 * notifications, so values should be set before the dialog is shown.
 */
using imos.MVVMHelper;
using imos.Translation;

namespace ElementManagerControl.ViewModel
{
  public class DataChangeLogInsertViewModel
  {
    #region Private fields

    private IMSGFile _msgFile;

    private string _title = string.Empty;
    private string _messageText = string.Empty;

    private string _dataChangeLogText = string.Empty;
    /// <summary>
    /// Null until the constructor assigns the translated caption.
    /// </summary>
    private string _dataChangeLogCaptionText;

    private string _buttonOkText = "Ok";
    private string _buttonCancelText = "Cancel";

    #endregion

    #region View-Element properties

    public string Title
    {
      get { return _title; }
      set { _title = value; }
    }

    public string MessageText
    {
      get { return _messageText; }
      set { _messageText = value; }
    }

    public string DataChangeLogCaptionText
    {
      get { return _dataChangeLogCaptionText; }
      set { _dataChangeLogCaptionText = value; }
    }

    public string DataChangeLogText
    {
      get { return _dataChangeLogText; }
      set { _dataChangeLogText = value; }
    }

    public string ButtonOkText
    {
      get { return _buttonOkText; }
      set { _buttonOkText = value; }
    }

    public string ButtonCancelText
    {
      get { return _buttonCancelText; }
      set { _buttonCancelText = value; }
    }

    #endregion

    #region Constructor

    public DataChangeLogInsertViewModel()
    {
      // If no IMSGFile is registered, the field stays null and Translate returns the source texts.
      ServiceLocator.TryResolve(out _msgFile);

      _dataChangeLogCaptionText = Translate(8537, "Bemerkungen");
    }

    #endregion 
    #region Protected and private methods

    /// <summary>
    /// Returns sourceText unchanged when no message file was resolved.
    /// </summary>
    protected string Translate(int iMSGCode, string sourceText)
    {
      if (_msgFile != null)
      {
        return _msgFile.Translate(iMSGCode, sourceText);
      }
      return sourceText;
    }

    #endregion

    #region Public methods

    public bool? ShowDialog()
    {
      var dataChangeLogInsertView = 
        new View.DataChangeLogInsertView
        {
          DataContext = this
        };

      // When a window is registered under MAIN_WINDOW, it becomes the dialog's owner, so the
      // dialog stays above it. Otherwise the dialog is shown without an owner.
      IApplicationSettings applicationSettings = null;
      if (ServiceLocator.TryResolve(out applicationSettings))
      {
        object window = applicationSettings.GetSetting("MAIN_WINDOW");

        if (window != null)
        {
          dataChangeLogInsertView.Owner = (System.Windows.Window)window;
        }
      }

      // Blocks until the dialog closes and returns the view's DialogResult.
      return dataChangeLogInsertView.ShowDialog();
    }

    #endregion

  }
}

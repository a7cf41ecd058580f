/*
 * Backs a modal change-history dialog. The constructor turns a sequence of IDataChangeLog entries
 * into DataChangeLogHistoryItemViewModel rows ordered newest first. ShowDialog then opens
 * DataChangeLogHistoryView with this instance as DataContext. Column headers are translated on
 * each read, while the title is translated once in the constructor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
  public class DataChangeLogHistoryViewModel : ViewModelBaseTranslate
  {
    # region Private fields

    private string _title = string.Empty;
    /// <summary>
    /// Button captions keep these untranslated English defaults unless a caller assigns other text.
    /// </summary>
    private string _buttonOkText = "Ok";
    private string _buttonCancelText = "Cancel";

    private ObservableCollection<DataChangeLogHistoryItemViewModel> _dataChangeLogHistoryItemVMsList =
      new ObservableCollection<DataChangeLogHistoryItemViewModel>();
    #endregion

    #region View-Element

    public string ColumnEventDateHeader
    {
      get { return Translate(11644, "Datum"); }
    }

    public string ColumnEventTypeHeader
    {
      get { return Translate(11645, "Aktion"); }
    }

    public string ColumnImosUserHeader
    {
      get { return Translate(7827, "Benutzer"); }
    }

    public string ColumnTextHeader
    {
      get { return Translate(11646, "Bemerkungen"); }
    }


    public string Title
    {
      get { return _title; }
      set { _title = value; }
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

    public ObservableCollection<DataChangeLogHistoryItemViewModel> DataChangeLogHistoryItemVMsList
    {
      get { return _dataChangeLogHistoryItemVMsList; }
      // The setter raises no change notification, so a replacement collection must be assigned
      // before the view binds.
      set { _dataChangeLogHistoryItemVMsList = value; }
    }

    #endregion

    #region Constructor
    
    public DataChangeLogHistoryViewModel(IEnumerable<IDataChangeLog> dataChangeLogs)
    {
      Title = Translate(11664, "Änderungshistorie");

      // dataChangeLogs must not be null. OrderByDescending is a stable sort, so entries with equal
      // EventDate keep their input order.
      foreach (IDataChangeLog dataChangeLogItem in dataChangeLogs.OrderByDescending(item => item.EventDate))
      {
        DataChangeLogHistoryItemViewModel buff = new DataChangeLogHistoryItemViewModel(dataChangeLogItem);
        _dataChangeLogHistoryItemVMsList.Add(buff);
      }

      OnPropertyChanged(() => DataChangeLogHistoryItemVMsList);
    }

    #endregion

    #region Public methods

    public bool? ShowDialog()
    {
      var dataChangeLogHistoryView =
        new View.Verbinder.DataChangeLogHistoryView
        {
          DataContext = this
        };

      // Blocks until the dialog closes and returns its DialogResult. No Owner is set here, unlike
      // DataChangeLogInsertViewModel.ShowDialog.
      return dataChangeLogHistoryView.ShowDialog();
    }

    #endregion
  }
}

/*
 * Lists the part names of one type from the database and adds or deletes them through Partnames
 * records, using a connection resolved from ServiceLocator. Changing PartnamesType reloads
 * ListItems and forgets the remembered name. AddItem reads an existing record, either the
 * remembered name or the empty-field record, and inserts it again under the new name and the
 * current type. RemoveItem deletes a row only after reading it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel
{
  public class PartnamesListWindowViewModel : SelectionListWindowViewModel
  {
    #region Properties und Felder

    protected ISQLConnect _connection;

    private string _partnamesName;
    private int _partnamesType;

    #endregion // Properties und Felder

    public PartnamesListWindowViewModel(int partnamesType, string partnamesName = null)
      : base(new GridVarTextBoxPropertyViewModel())
    {
      ServiceLocator.TryResolve<ISQLConnect>(out _connection);
      // Assigning through the property runs UpdateItems and sets _partnamesName to null, which is
      // why the name argument is stored only on the next line.
      PartnamesType = partnamesType;
      _partnamesName = partnamesName;
    }

    #region Properties

    /// <summary>
    /// Gets or sets the PartnamesType property.
    /// </summary>
    public int PartnamesType
    {
      get
      {
        return _partnamesType;
      }
      set
      {
        _partnamesType = value;
        _partnamesName = null;
        UpdateItems();
      }
    }
    /// <summary>
    /// Gets the SelectionTextBox property.
    /// </summary>
    public GridVarTextBoxPropertyViewModel SelectionTextBox
    {
      get { return base.SelectionTextBox as GridVarTextBoxPropertyViewModel; }
    }

    #endregion // Properties

    #region Methoden

    protected override string GetSelectedItemText()
    {
      return SelectionTextBox.Value;
    }

    protected override void SetSelectedItemText(string value)
    {
      SelectionTextBox.Value = value;
    }

    public override void SetSelectedItemTextMaxLength(int value)
    {
      SelectionTextBox.MaxLength = value;
    }

    protected override void UpdateItems()
    {
      // The connection is resolved again here; if resolution fails, ListItems and the typed text
      // stay as they were.
      if (ServiceLocator.TryResolve<ISQLConnect>(out _connection))
      {
        var tmp = new PartnamesCollection(_connection);

        var partnamesNameList = tmp.GetPartnamesNameList(PartnamesType);
        // The as cast yields null when GetPartnamesNameList returns anything other than an
        // ObservableCollection<DataListElement>.
        this.ListItems = partnamesNameList as ObservableCollection<DataListElement>;

        this.SelectedItemText = string.Empty;
      }
    }

    public override bool AddItem(string itemText)
    {
      bool isAdded = false;

      if (!string.IsNullOrWhiteSpace(itemText) && !ListItems.Any(item => item.Name.Equals(itemText)))
      {
        var tmp = new Partnames(_connection);
        // When _partnamesName is set but reading it returns 0, the || falls back to
        // ReadEmptyFields. The values read become the template for the inserted row, and nothing
        // is inserted when both reads return 0.
        if ((_partnamesName != null && tmp.Read(_partnamesName, PartnamesType) > 0) || tmp.ReadEmptyFields() > 0)
        {
          //Führt Insert auf der Tabelle Partnames aus:
          tmp.Name = itemText;
          tmp.Type = PartnamesType;
          isAdded = tmp.Insert() > 0;
        }
      }
      return isAdded;
    }

    public override bool RemoveItem(DataListElement item)
    {
      bool isRemoved = false;
      if (item != null)
      {
        var tmp = new Partnames(_connection);
        // && short-circuits, so Delete runs only after Read finds the name for this type; the
        // element's Name is used for both calls, not its Key.
        isRemoved = tmp.Read(item.Name, PartnamesType) > 0 && tmp.Delete(item.Name, PartnamesType) > 0;
      }
      return isRemoved;
    }

    #endregion // Methoden
  }
}

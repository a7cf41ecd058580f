/*
 * Lists the thickness values stored for one profile name and adds or deletes thickness rows
 * through Profil records. The ProfilName setter reloads ListItems and clears the remembered
 * thickness. AddItem parses the typed text as a number and refuses values already in the list. It
 * then reads an existing row of the profile and inserts it again with the new thickness.
 * RemoveItem parses an element's name back to a number to find the row.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
  public class ProfilThkListWindowViewModel : SelectionListWindowViewModel
  {
    #region Properties und Felder

    protected ISQLConnect _connection;

    private float? _profilThk;
    private string _profilName;

    #endregion // Properties und Felder

    public ProfilThkListWindowViewModel(string profilName, float? profilThk = null)
      : base(new GridTextBoxPropertyViewModel())
    {
      ServiceLocator.TryResolve<ISQLConnect>(out _connection);
      // The ProfilName setter calls UpdateItems and sets _profilThk to null, so the thickness
      // argument is stored only after it.
      ProfilName = profilName;
      _profilThk = profilThk;
    }

    #region Properties

    /// <summary>
    /// Gets or sets the ProfilName property.
    /// </summary>
    public string ProfilName
    {
      get
      {
        return _profilName;
      }
      set
      {
        _profilName = value;
        _profilThk = null;
        UpdateItems();
      }
    }

    /// <summary>
    /// Gets the SelectionTextBox property.
    /// </summary>
    public GridTextBoxPropertyViewModel SelectionTextBox
    {
      get { return base.SelectionTextBox as GridTextBoxPropertyViewModel; }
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
      // Only the connection resolved in the constructor is used; when it is null, ListItems and
      // the typed text are left unchanged.
      if (_connection != null)
      {
        var tmp = new ProfilCollection(_connection);
        var profilThkList = tmp.GetimosDataCollection(ProfilName);

        // Name holds the converter's display text and Key the thickness's default ToString;
        // AddItem and RemoveItem parse Name, not Key.
        this.ListItems = new ObservableCollection<DataListElement>(
          profilThkList.Select(item =>
            new DataListElement
            {
              Name = DataFieldConverter.ConvertToString(item.Thk),
              Key = item.Thk.ToString(),
              Index = -1
            }));

        this.SelectedItemText = string.Empty;
      }
    }

    public override bool AddItem(string itemText)
    {
      bool isAdded = false;

      if (!string.IsNullOrWhiteSpace(itemText))
      {
        float itemThk;
        float thk;

        // Duplicates are found numerically: each existing Name is parsed with the same helper and
        // compared to the typed value. If "18" is listed and "18.0" is typed and both parse to 18,
        // the add is refused; names that fail to parse never count as duplicates.
        if (ViewModelBase.TryParseInvariantCulture(itemText, out thk)
          && !ListItems.Any(item => ViewModelBase.TryParseInvariantCulture(item.Name, out itemThk) && itemThk.Equals(thk)))
        {
          var tmp = new Profil(_connection);
          // The row read here is the template: the remembered thickness when one was given,
          // otherwise the profile's lowest thickness; if that read returns 0, nothing is inserted.
          if(  ((_profilThk != null) ? tmp.Read(ProfilName, _profilThk.Value) 
                                    : tmp.ReadLowestThk(ProfilName)) > 0)
          {
            //Führt Insert auf der Tabelle Profil aus:
            tmp.Thk = (float)thk;
            isAdded = tmp.Insert() > 0;
          }
        }
      }
      return isAdded;
    }

    public override bool RemoveItem(DataListElement item)
    {
      bool isRemoved = false;
      float itemThk;

      if (item != null && ViewModelBase.TryParseInvariantCulture(item.Name, out itemThk))
      {
        var tmp = new Profil(_connection);
        // Delete runs only when Read finds a row for this profile name and the parsed thickness.
        isRemoved = tmp.Read(ProfilName, itemThk) > 0 && tmp.Delete(ProfilName, itemThk) > 0;
      }
      return isRemoved;
    }

    #endregion // Methoden
  }
}

/*
 * Loads a list of entries from a text file, one entry per line, and keeps that file in step as
 * entries are added or removed. The entries are exposed through the base selection list, and a
 * grid text box holds the typed selection. UpdateItems replaces ListItems with the file's lines
 * and clears the typed text. AddItem and RemoveItem change ListItems first and then rewrite the
 * whole file from the remaining keys, in list order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using System.IO;
using System.Text;
using System;

namespace ElementManagerControl.ViewModel
{
  public class AutragListWindowViewModel : SelectionListWindowViewModel
  {
    #region Properties und Felder

    protected string _pathInfo;

    #endregion // Properties und Felder

    public AutragListWindowViewModel(string pathInfo)
      : base(new GridTextBoxPropertyViewModel())
    {
      // The path has to be stored before UpdateItems runs, since UpdateItems reads the file at
      // that path; a missing file makes File.ReadAllLines throw out of the constructor.
      _pathInfo = pathInfo;
      UpdateItems();
    }

    #region Properties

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
      var partnamesNameList = new ObservableCollection<DataListElement>();

      string[] currLines = File.ReadAllLines(_pathInfo);
      foreach (string currLine in currLines)
      {
        // Each line serves as both key and name, so a file with lines "A" and "B" yields two
        // elements keyed and named "A" and "B"; empty lines become entries too.
        var tmp = new DataListElement { Key = currLine, Name = currLine, Index = -1 };
        partnamesNameList.Add(tmp);
      }
      
      this.ListItems = partnamesNameList;
      this.SelectedItemText = string.Empty;
    }

    public override bool AddItem(string itemText)
    {
      bool isAdded = false;

      // Names are compared with Equals, which is ordinal and case-sensitive, so "abc" is accepted
      // next to an existing "ABC".
      if (!string.IsNullOrWhiteSpace(itemText) && !ListItems.Any(item => item.Name.Equals(itemText)))
      {
        var newItem = new DataListElement { Key = itemText, Name = itemText, Index = -1 };
        ListItems.Add(newItem);

        // The array is sized from ListItems after the new element was added, so the file gets
        // every existing key plus the new one as its last line.
        string[] currLines = new string[ListItems.Count];

        int i = 0;
        foreach (var currLine in ListItems)
        {
          currLines[i] = currLine.Key;

          i++;
        }
        // Encoding.Unicode writes the file as UTF-16.
        File.WriteAllLines(_pathInfo, currLines, Encoding.Unicode);

        isAdded = true;
      }
      return isAdded;
    }

    public override bool RemoveItem(DataListElement item)
    {
      bool isRemoved = false;
      // The file is rewritten only when the element was actually found in ListItems and removed
      // from it.
      if (item != null && ListItems.Remove(item))
      {
        string[] currLines = new string[ListItems.Count];

        int i = 0;
        foreach (var currLine in ListItems)
        {
          currLines[i] = currLine.Key;

          i++;
        }

        File.WriteAllLines(_pathInfo, currLines);

        isRemoved = true;
      }
      return isRemoved;
    }

    #endregion // Methoden
  }
}

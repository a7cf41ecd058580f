/*
 * An abstract base for a dialog that edits a list of DataListElement items through a text box the
 * caller supplies. Derived classes decide where the text is stored (Get/SetSelectedItemText), how
 * items are added and removed, and how ListItems is reloaded. Selecting a list item copies its
 * Name into the text box. The add and remove commands pass the current text or selection to
 * AddItem and RemoveItem, and they reload the list through UpdateItems only when those report
 * success.
 */
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel
{
  /// <summary>
  /// ViewModel for the SelectionListWindow, which opens a dialog specified on a given table
  /// which has a selectiontextbox. 
  /// </summary>
  public abstract class SelectionListWindowViewModel : ViewModelBaseTranslate
  {
    #region Private fields

    private string _windowTitle = "Selection List";
    private ObservableCollection<DataListElement> _listItems;
    /// <summary>
    /// The caller's text-box view model; derived classes read and write its text through the
    /// abstract accessors.
    /// </summary>
    private ViewModelBase _selectionTextBox;
    private DataListElement _selectedItem;

    private RelayCommand _addButtonClicked;
    private RelayCommand _removeButtonClicked;

    #endregion

    #region View-Element

    public string WindowTitle
    {
      get { return _windowTitle; }
      set { _windowTitle = value; }
    }

    public string ToolTipTextAdd
    {
      get { return this.Translate(5340, "Hinzufügen"); }
    }

    public string ToolTipTextRemove
    {
      get { return this.Translate(1192, "Entfernen"); }
    }

    #endregion

    #region Public properties

    public ObservableCollection<DataListElement> ListItems
    {
      get { return _listItems; }
      // Derived classes replace the collection through this setter, which raises a change
      // notification for ListItems.
      protected set { SetProperty(ref _listItems, value, () => ListItems); }
    }

    protected ViewModelBase SelectionTextBox
    {
      get { return _selectionTextBox; }
      private set { _selectionTextBox = value; }
    }

    #endregion

    #region SelectionTextBox Properties

    public string SelectedItemText
    {
      get { return GetSelectedItemText(); }
      // Both accessors go straight to the derived implementation; this class raises no
      // notification for SelectedItemText itself.
      set { SetSelectedItemText(value); }
    }

    public DataListElement SelectedItem
    {
      get { return _selectedItem; }
      set
      {
        // The text is only rewritten when SetProperty reports a change. A null selection clears
        // the text.
        if (SetProperty(ref _selectedItem, value, () => SelectedItem))
        {
          SelectedItemText = _selectedItem == null ? string.Empty : _selectedItem.Name;
        }
      }
    }

    protected abstract string GetSelectedItemText();

    protected abstract void SetSelectedItemText(string value);

    /// <summary>
    /// Lets callers cap the text length; the derived class applies the limit to its text box.
    /// </summary>
    public abstract void SetSelectedItemTextMaxLength(int value);
    #endregion

    #region Constructor

    public SelectionListWindowViewModel(ViewModelBase selectionTextBox)
    {
      SelectionTextBox = selectionTextBox;
    }

    #endregion

    #region Commands

    #region AddButtonClicked

    public RelayCommand AddButtonClicked
    {
      get
      {
        // Created on first access and added to Commands once, so every later read returns the same
        // command.
        if (_addButtonClicked == null)
        {
          _addButtonClicked = new RelayCommand(AddButtonClickedMethod);
          Commands.Add(_addButtonClicked);
        }

        return _addButtonClicked;
      }
    }

    private void AddButtonClickedMethod(object param)
    {
      // Uses the text currently in the box, not the selected item. The list is reloaded only when
      // AddItem returns true.
      if (AddItem(SelectedItemText))
      {
        UpdateItems();
      }
    }

    #endregion

    #region RemoveButtonClicked

    public RelayCommand RemoveButtonClicked
    {
      get
      {
        if (_removeButtonClicked == null)
        {
          _removeButtonClicked = new RelayCommand(RemoveButtonClickedMethod);
          Commands.Add(_removeButtonClicked);
        }

        return _removeButtonClicked;
      }
    }

    private void RemoveButtonClickedMethod(object param)
    {
      // SelectedItem can be null here, and it is passed to RemoveItem as is.
      if (RemoveItem(SelectedItem))
      {
        UpdateItems();
      }
    }

    #endregion

    #region List Actions

    /// <summary>
    /// Derived classes rebuild ListItems here; it runs only after a successful add or remove.
    /// </summary>
    protected abstract void UpdateItems();

    public abstract bool AddItem(string itemText);

    public abstract bool RemoveItem(DataListElement item);

    #endregion

    #endregion

  }
}

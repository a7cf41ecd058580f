/*
 * Keeps the editable list of connection rows for one KMS name and index; each
 * VerbindungssituationItemViewModel wraps an IKmsConnections. The list is filled once at
 * construction, either from a supplied collection or from the database through
 * KmsConnectionsCollection. Rows raise events back here to add a row, remove themselves or forward
 * a favourite click. Removing a row renumbers ConnNum and marks the list as changed, and Save
 * replaces every stored row for the name and index with the current list. Pasting first resizes
 * the list to the pasted row count, then hands the values to CopyPasteFunctionality.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using imos.Base;
using imos.Data;
using imos.Data.Model.Bauteile;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;

namespace ElementManagerControl.ViewModel
{
  public class VerbindungssituationListeViewModel : ViewModelBaseTranslate, ICopyPasteFunctionality
  {
    #region Private fields
    private ObservableCollection<VerbindungssituationItemViewModel> _verbindungssituationListe;

    private Func<bool> _copyValueEnabledFunc = null;

    private string _kmsName = string.Empty;
    /// <summary>
    /// Holds int.MinValue only until Init stores the real index.
    /// </summary>
    private int _indexID = int.MinValue;
    /// <summary>
    /// When this is set and the database has no row with this ConnectID, a row for it is placed
    /// first in the list.
    /// </summary>
    private string _defaultConnectID;
    private ISQLConnect _connect;
    #endregion

    #region Public properties

    /// <summary>
    /// Die Liste der Verbindungssituationen
    /// </summary>
    public ObservableCollection<VerbindungssituationItemViewModel> VerbindungssituationListe
    {
      get { return _verbindungssituationListe; }
      // The setter does not attach the CollectionChanged handler, so removals from a collection
      // assigned here are neither renumbered nor reported.
      set { _verbindungssituationListe = value; }
    }

    /// <summary>
    /// Raised with the clicked row as sender whenever any row forwards a favourite click.
    /// </summary>
    public EventHandler OnFavoritClick;
    /// <summary>
    /// Raised after a row is removed, with a null sender and RemoveItemArgs carrying the new row
    /// count.
    /// </summary>
    public EventHandler OnRemoveClick;
    #endregion

    #region Constructor
    public VerbindungssituationListeViewModel(string kmsName, int indexId, string defaultConnectID)
    {
      Init(kmsName, indexId, defaultConnectID, null);
    }

    public VerbindungssituationListeViewModel(string kmsName, int indexId, ObservableCollection<IKmsConnections> kmsconnlist)
    {
      Init(kmsName, indexId, null, kmsconnlist);
    }

    private void Init(string kmsName, int indexId, string defaultConnectID, ObservableCollection<IKmsConnections> kmsconnlist)
    {
      // If no ISQLConnect is registered, _connect stays null and the list is filled empty.
      ServiceLocator.TryResolve(out _connect);

      _kmsName = kmsName;
      _indexID = indexId;
      _defaultConnectID = defaultConnectID;
      _verbindungssituationListe = new ObservableCollection<VerbindungssituationItemViewModel>();

      FillVerbindungssituationListe(kmsconnlist);
    }
    #endregion

    private void DestroyVerbindungssituationListe()
    {
      if (_verbindungssituationListe != null)
      {
        foreach (VerbindungssituationItemViewModel verbindungssituationItemViewModel in _verbindungssituationListe)
        {
          // Before the list is cleared, each row's favourite control is disposed and dropped, and
          // the row's favourite handler is detached.
          if (verbindungssituationItemViewModel.VerbindungssituationFavoriteControl != null)
          {
            verbindungssituationItemViewModel.VerbindungssituationFavoriteControl.Dispose();
            verbindungssituationItemViewModel.VerbindungssituationFavoriteControl = null;
          }
          verbindungssituationItemViewModel.OnFavoritClick -= FavoritClick;
        }

        // The handler is detached because this collection is being discarded. Clear itself raises
        // Reset, which the handler ignores anyway.
        _verbindungssituationListe.CollectionChanged -= _verbindungssituationListe_CollectionChanged;
        _verbindungssituationListe.Clear();
      }
    }


    #region ViewModelBase

    protected override void Deinitialize()
    {
      DestroyVerbindungssituationListe();

      base.Deinitialize();
    }

    protected override bool GetDataChanged()
    {
      bool result = base.GetDataChanged();

      if (!result)
      {
        // The list counts as changed if the base flag is set or any row reports DataChanged.
        foreach (var buff in _verbindungssituationListe)
        {
          if (buff.DataChanged)
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }
    #endregion

    #region Public methods 

    public void ResetDataChanged()
    {
      // Clears both the list's own flag and each row's flag; Save calls this after writing.
      DataChanged = false;
      foreach (var verbindungssituationItemViewModel in _verbindungssituationListe)
      {
        verbindungssituationItemViewModel.ResetDataChange();
      }
    }

    public void AddNewElement()
    {
      var kmsConnection = new KmsConnections(_connect);
      kmsConnection.ReadEmptyFields();
      kmsConnection.KMSName = _kmsName;
      kmsConnection.IndexID = _indexID;
      // ConnNum is the zero-based position the row will take: with rows 0, 1 and 2 present, the
      // new row gets 3.
      kmsConnection.ConnNum = _verbindungssituationListe.Count;

      var verbItemViewModel = new VerbindungssituationItemViewModel(kmsConnection);
      verbItemViewModel.OnAddNewRow += OnAddNewRowMethod;
      verbItemViewModel.OnRemoveRow += OnRemoveRowMethod;
      verbItemViewModel.OnFavoritClick += FavoritClick;
      // Rows added here do not set DataChanged, because the change handler acts only on removals.
      verbItemViewModel.SetUniqueId(kmsConnection);
      _verbindungssituationListe.Add(verbItemViewModel);
    }

    private void OnRemoveRowMethod(object sender, EventArgs e)
    {
      // Removing through the collection fires the Remove handler, which renumbers the remaining
      // rows and raises OnRemoveClick.
      VerbindungssituationListe.Remove(sender as VerbindungssituationItemViewModel);
    }

    private void OnAddNewRowMethod(object sender, EventArgs e)
    {
      AddNewElement();
    }

    #endregion

    #region Private methods

    /// <param name="connListe">Wenn null, werden die Daten in der db, anhand von _kmsName und _indexID geholt</param>
    private void FillVerbindungssituationListe(ObservableCollection<IKmsConnections> connListe)
    {
      // Rows are built into a separate collection first; the old list is torn down and replaced
      // only afterwards.
      var buff = new ObservableCollection<VerbindungssituationItemViewModel>();

      if (_connect != null)
      {
        ObservableCollection<IKmsConnections> datanodes;

        if (connListe != null)
        {
          datanodes = connListe;
        }
        else
        {
          // Reads the stored rows for _kmsName and _indexID. The result is cast at run time to the
          // observable collection type.
          datanodes = (ObservableCollection<IKmsConnections>)(object)new KmsConnectionsCollection(_connect, _kmsName, _indexID).GetimosDataCollection();

          if (!string.IsNullOrWhiteSpace(_defaultConnectID) && !datanodes.Any(item => string.Equals(item.ConnectID, _defaultConnectID)))
          {
            var buffNode = new KmsConnections(_connect);
            buffNode.ReadEmptyFields();
            buffNode.KMSName = _kmsName;
            buffNode.IndexID = _indexID;
            buffNode.ConnectID = _defaultConnectID;
            buffNode.ConnectTur = false;

            // Index 0 puts the default connection first. This row's ConnNum is not assigned here.
            datanodes.Insert(0, buffNode);
          }
        }

        VerbindungssituationItemViewModel newItemViewModel = null;
        foreach (var dataNode in datanodes)
        {
          // Each row subscribes to the same three events as in AddNewElement and gets its unique
          // id from its own data node.
          newItemViewModel = new VerbindungssituationItemViewModel(dataNode);
          newItemViewModel.OnFavoritClick += FavoritClick;
          newItemViewModel.OnAddNewRow += OnAddNewRowMethod;
          newItemViewModel.OnRemoveRow += OnRemoveRowMethod;
          newItemViewModel.SetUniqueId(dataNode);
          buff.Add(newItemViewModel);
        }
      }

      DestroyVerbindungssituationListe();

      _verbindungssituationListe = buff;
      // Only a collection built here carries the Remove handler.
      _verbindungssituationListe.CollectionChanged += _verbindungssituationListe_CollectionChanged;

    }

    /// <summary>
    /// Löscht die Connections und schreibt die neuen
    /// </summary>
    public void Save(string kmsName)
    {
      // Alle Verbindungssituationen löschen
      var buff = new KmsConnectionsCollection(_connect, kmsName, _indexID);
      // The stored rows for the name and current index are deleted before reinserting, so rows
      // removed from the list do not stay in the database.
      buff.DeleteAll();
      // und neu einfügen
      foreach (var verbindungssituationItemViewModel in _verbindungssituationListe)
      {
        // Rows without a KmsConnection are skipped. Every other row is stored under kmsName, which
        // may differ from the name it was loaded with.
        if (verbindungssituationItemViewModel.KmsConnection != null)
        {
          verbindungssituationItemViewModel.KmsConnection.KMSName = kmsName;
          verbindungssituationItemViewModel.KmsConnection.Insert();
        }
      }
      ResetDataChanged();
    }

    public void SaveAs(string kmsName)
    {
      foreach (var verbindungssituationItemViewModel in _verbindungssituationListe)
      {
        if (verbindungssituationItemViewModel.KmsConnection != null)
        {
          // Every row's Perpendicular is set to true before the rows are written under the new
          // name.
          verbindungssituationItemViewModel.KmsConnection.Perpendicular = true;
        }
      }

      Save(kmsName);
    }

    #endregion

    #region Favourites clicked
    private void FavoritClick(object sender, EventArgs e)
    {
      // When nobody has subscribed, the click is dropped.
      if (OnFavoritClick != null)
      {
        OnFavoritClick(sender, e);
      }
    }
    #endregion



    #region View-Element properties
    public string NameHeader
    {
      get { return this.Translate(1219, "Name"); }
    }

    public string RichtungUmkehrenHeader
    {
      get { return this.Translate(1280, "Richtung umkehren"); }
    }
    #endregion


    void _verbindungssituationListe_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Only removals are handled; additions and resets leave DataChanged and the numbering
      // unchanged.
      if (e.Action == NotifyCollectionChangedAction.Remove)
      {
        this.DataChanged = true;

        int counter = 0;
        foreach (var viewModel in _verbindungssituationListe)
        {
          if (viewModel.KmsConnection != null)
            viewModel.KmsConnection.ConnNum = counter++;
        }
        if (OnRemoveClick != null)
        {
          OnRemoveClick(null, new RemoveItemArgs() { Count = _verbindungssituationListe.Count });
        }
      }
    }


    #region ICopyPasteFunctionality

    public string UniqueId { get; private set; }

    public void SetUniqueId(imos.Data.IimosData imosData)
    {
      try
      {
        // The id combines this type's GUID with the data object's type GUID, or uses only this
        // type's GUID when no data is given. Failures are logged rather than thrown.
        if (imosData != null)
          SetUniqueIdString(this.GetType().GUID, imosData.GetType().GUID);
        else
          SetUniqueIdString(this.GetType().GUID);
      }
      catch (Exception ex)
      {
        imosLogging.Log(CoderE.ElementManagerControl, ex);
      }
    }

    /// <summary>
    /// Sets the UniqueId with Value + '|' + optionalId...
    /// This means if you have a ViewModel which contain an IimosData (e.g. IAttribut), you sould insert
    /// optionalIds with the corresponding details. At least at an IimosData you can find
    /// an unique Identifier!!!
    /// </summary>
    /// <param name="id"></param>
    /// <param name="optionalIds"></param>
    protected void SetUniqueIdString(object id, params object[] optionalIds)
    {
      UniqueId = CopyPasteFunctionality.FormatUniqueIdString(id, optionalIds);
    }
    public virtual object GetCopyPasteValue()
    {
      return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(VerbindungssituationListe);
    }

    public virtual void SetCopyPasteValue(object value)
    {
      // Any value that is not a Dictionary<string, object> is ignored.
      var pasteValue = value as Dictionary<string, object>;
      if (pasteValue != null)
      {
        // insert new items
        if (_verbindungssituationListe != null)
        {
          var verbindungssituationListeCount = _verbindungssituationListe.Count;
          // copy value is smaller than buffer
          while (verbindungssituationListeCount > pasteValue.Count)
          {
            // Surplus rows are removed from the end. With 4 rows and 2 pasted entries, index 3
            // goes and then index 2, and each removal renumbers the rows and raises OnRemoveClick.
            _verbindungssituationListe.RemoveAt(verbindungssituationListeCount - 1);
            verbindungssituationListeCount = _verbindungssituationListe.Count;
          }
          // copy value is little bit bigger (or same size) than buffer
          while (verbindungssituationListeCount < pasteValue.Count)
          {
            // Missing rows are appended: with 3 rows and 5 entries, two rows are added with
            // ConnNum 3 and 4.
            AddNewElement();
            verbindungssituationListeCount = _verbindungssituationListe.Count;
          }
          // The counts now match, so the values are applied to the resized list.
          CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(pasteValue, () => _verbindungssituationListe);
        }
      }
    }

    public bool IsCopyValueEnabled
    {
      get
      {
        if (CopyValueEnabledFunc == null)
        {
          // Copying is enabled when no predicate is set.
          return true;
        }

        return CopyValueEnabledFunc();
      }
    }

    public Func<bool> CopyValueEnabledFunc
    {
      get { return _copyValueEnabledFunc; }
      set { _copyValueEnabledFunc = value; }
    }

    #endregion
  }
}

/*
 * Loads the single-door records for a given name and door position from the database and shows
 * each one as a view model in a grid, together with translated handle column captions. FillGrid
 * reads the collection, then UpdateSingleDoorsList rebuilds SingleDoorsList. The rebuild detaches
 * the favorite handlers of the old items and attaches them to the new ones, so a favorite click on
 * any item is raised again through OnFavoriteClick. SaveData and SaveAs insert every item and
 * clear its changed flag. GetDataChanged combines the base state with the items' flags. A second
 * class supplies translated captions for the grid columns.
 */
using ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class ImosDoorSingleListViewModel : BasePropertyViewModel
  {
    private ISQLConnect _sqlConnect;

    private ImosdoorsingleCollection _doorSingleCollection;

    public event System.EventHandler OnFavoriteClick;

    public ObservableCollection<ImosDoorSingleViewModel> SingleDoorsList { get; private set; }

    /// <summary>
    /// Chooses the handle caption variant in GetGriffString; the constructor also stores it in Tag.
    /// </summary>
    private int MessageOutputType { get; set; }

    public bool IsKmsVisible { get; private set; }

    public string Griff1
    {
      get
      {
        return this.GetGriffString(1);
      }
    }

    public string Griff2
    {
      get
      {
        return this.GetGriffString(2);
      }
    }

    public string Griff3
    {
      get
      {
        return this.GetGriffString(3);
      }
    }

    public ImosDoorSingleListViewModel(ISQLConnect sqlConnect, bool kmsVisible, int messageType)
      : base()
    {
      _sqlConnect = sqlConnect;
      IsKmsVisible = kmsVisible;
      Tag = MessageOutputType = messageType;
    }

    /// <summary>
    /// Joins the translated handle label and the number: 1 to 4 select the left, right, top and
    /// bottom labels, while 0 and any other value use the plain label. For example,
    /// MessageOutputType 2 and nr 3 give the text Translate returns for 19772, then " 3".
    /// </summary>
    private string GetGriffString(int nr)
    {
      string result;
      switch (MessageOutputType)
      {
        case 1:
          result = string.Format("{0} {1}", Translate(19771, "Griff links"), nr);//Türgriff1, Türgriff2, Türgriff3
          break;
        case 2:
          result = string.Format("{0} {1}", Translate(19772, "Griff rechts"), nr);//Türgriff1, Türgriff2, Türgriff3
          break;
        case 3:
          result = string.Format("{0} {1}", Translate(19791, "Griff oben"), nr);//Türgriff1, Türgriff2, Türgriff3
          break;
        case 4:
          result = string.Format("{0} {1}", Translate(19792, "Griff unten"), nr);//Türgriff1, Türgriff2, Türgriff3
          break;
        case 0:
        default:
          result = string.Format("{0} {1}", Translate(1209, "Griff"), nr);//Türgriff1, Türgriff2, Türgriff3
          break;
      }

      return result;
    }

    /// <summary>
    /// Must run before UpdateSingleDoorsList, SaveData or SaveAs, because those use
    /// _doorSingleCollection or SingleDoorsList, which stay null until this runs.
    /// </summary>
    public void FillGrid(string name, int tuerPos, uint? fixCount = null)
    {
      _doorSingleCollection = new ImosdoorsingleCollection(_sqlConnect, name, tuerPos);
      _doorSingleCollection.ReadImosDataCollection();

      UpdateSingleDoorsList(fixCount);
    }

    private void NewSingleDoorsList(uint? fixCount)
    {
      //Eventhandler entfernen um weitere Objekteleichen zu vermeiden
      if (this.SingleDoorsList != null)
      {
        foreach (ImosDoorSingleViewModel singledoor in this.SingleDoorsList)
        {
          singledoor.OnFavoritClick -= doorSingle_OnFavoritClick;
        }
      }

      // SetCount is called with fixCount before the view models are built, so the list is made
      // from the collection as it stands after that call.
      if (fixCount.HasValue)
      {
        _doorSingleCollection.SetCount(fixCount.Value);
      }
      // The list is replaced by a new instance rather than changed in place, so bindings only see
      // it after the property change raised in UpdateSingleDoorsList.
      this.SingleDoorsList = new ObservableCollection<ImosDoorSingleViewModel>( _doorSingleCollection.DataCollection.Select(item => {
        var viewModel = new ImosDoorSingleViewModel(item);
        viewModel.OnFavoritClick += doorSingle_OnFavoritClick;
        return viewModel;
      }));
    }

    public void UpdateSingleDoorsList(uint? fixCount)
    {
      this.NewSingleDoorsList(fixCount);
      // The auto-property setter raises no notification itself, so every rebuild must go through
      // this method.
      OnPropertyChanged(() => this.SingleDoorsList);
    }

    private void doorSingle_OnFavoritClick(object sender, System.EventArgs e)
    {
      // Passes on the original sender, so subscribers receive the door item that was clicked.
      if (this.OnFavoriteClick != null)
        this.OnFavoriteClick(sender, e);
    }

    public void SaveData()
    {
      foreach (ImosDoorSingleViewModel doorSingleVm in SingleDoorsList)
      {
        doorSingleVm.DoorSingle.Insert();
        doorSingleVm.DataChanged = false;
      }
    }

    /// <summary>
    /// Writes the new name into every item's record before inserting it. The view models keep that
    /// name afterwards.
    /// </summary>
    public void SaveAs(string newname)
    {
      foreach (ImosDoorSingleViewModel doorSingleVm in SingleDoorsList)
      {
        doorSingleVm.DoorSingle.Name = newname;
        doorSingleVm.DoorSingle.Insert();
        doorSingleVm.DataChanged = false;
      }
    }

    protected override bool GetDataChanged()
    {
      bool isDataChanged;

      isDataChanged = base.GetDataChanged();

      // Items are checked only when the base reports no change; a list that is still null counts
      // as unchanged.
      if (isDataChanged == false)
        if (SingleDoorsList != null)
          isDataChanged |= this.SingleDoorsList.Any(item => item.DataChanged == true);

      return isDataChanged;
    }
  }

  public class ImosDoorSingleListTranslationViewModel : ViewModelBaseTranslate
  {
    public string Nr
    {
      get
      {
        return base.Translate(6203, "Nr.");
      }
    }

    public string Bauteilauspraegung
    {
      get
      {
        return base.Translate(1208, "Bauteilausprägung"); //Definiert die einzelnen Parameter einer gewünschten Einzeltür.
      }
    }
  }
}

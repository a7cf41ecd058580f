/*
 * Loads one order-number range record by name, shows its settings in a property grid and writes
 * edits back to that record. FillPropertyGrid reads the record into _orderrange, copies its ID and
 * name, and then CreateProperies builds an expanded definition group and a disabled group for the
 * current sequence number. The grid editors read and write the record through the generic Get/Set
 * overrides, which translate a FIELD_ID key into a record property. SaveData, SaveAs and
 * DeleteData all act on the same _orderrange instance and do nothing while it is null.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
  public class OrderRangePropertyGridViewModel : BasePropertyGridViewModel
  {
    /// <summary>
    /// Keys passed into the Create* helpers and handed back to the Get/Set overrides to say which
    /// record property an editor stands for. CreateProperies builds editors only for PREFIX,
    /// NRLENGTH, FILLCHAR, MODEDATE, COMMENT and CURRENTNR.
    /// </summary>
    private enum FIELD_ID
    {
      NAME,
      COMMENT,
      PREFIX,
      NRLENGTH,
      FILLCHAR,
      CURRENTNR,
      MODEDATE,
      SOURCE,
      PRODUCER
    };

    /// <summary>
    /// Resolved once in the constructor; FillRangeProperties reads the date-format choices for the
    /// combo box from it.
    /// </summary>
    private IimosDataList _dataList;

    /// <summary>
    /// Id des übergebenen Datenelementes
    /// </summary>
    int _CurrentPrincipleID;

    /// <summary>
    /// Rebuilt on every CreateProperies call, so they always refer to the groups currently on
    /// display.
    /// </summary>
    GroupPropertyViewModel _groupPrinciple = null;
    GroupPropertyViewModel _groupCurrentRange = null;

    /// <summary>
    ///DB Klasse für die Behandlung des Nummernkreises 
    /// </summary>
    protected CmsOrderRange _orderrange = null;

    public OrderRangePropertyGridViewModel()
    {
      ServiceLocator.TryResolve(out _dataList);
    }

    public override ImosDataBase GetMainDataBaseItem()
    {
      // Created lazily so the base class has a record to work with even before FillPropertyGrid
      // has run; the fields come from ReadEmptyFields, not from a stored row.
      if (_orderrange == null)
      {
        _orderrange = new CmsOrderRange(_sqlConnect);
        _orderrange.ReadEmptyFields();
      }
      return _orderrange;
    }

    public int GetCurrentID()
    {
      return _CurrentPrincipleID;
    }

    public virtual CmsOrderRange LoadData(string Name)
    {
      CmsOrderRange item = new CmsOrderRange(_sqlConnect);
      // A negative Read result falls back to empty fields, so callers always receive a non-null
      // record, even for an unknown name.
      if (item.Read(Name) < 0)
      {
        item.ReadEmptyFields();
      }
      return item;
    }
    /// <summary>
    /// Die Werte im Editor werden in die DB geschrieben
    /// </summary>
    public void SaveData()
    {
      if (_orderrange != null)
      {
        _orderrange.Update();
      }
    }
    /// <summary>
    /// Speichert die DB Klasse unter einem anderen Namen
    /// </summary>
    /// <param name="newname"></param>
    public void SaveAs(string newname)
    {
      if (_orderrange != null)
      {
        // The value from GetMaxId becomes the new ID, and a negative value skips the insert. If it
        // returns 7, the copy is inserted with ID 7, the new name and CurrentNr 1, so its sequence
        // starts again. _orderrange is changed in place, so later saves or deletes act on the
        // copy.
        int next = _orderrange.GetMaxId();
        if (next >= 0)
        {
          _orderrange.ID = next;
          _orderrange.Name = newname;
          _orderrange.CurrentNr = 1;

          _orderrange.IdentityInsert();
        }
      }
    }
    /// <summary>
    /// Löscht den Nummernkreis
    /// </summary>
    public void DeleteData()
    {
      //id ist schon bekannt
      if (_orderrange != null)
      {
        // The delete is filtered on the ID column with this record's ID, so it targets only that
        // row.
        var p = new WhereTemplate();
        p.ID = "ID";
        p.Value = _orderrange.ID;

        _orderrange.Delete(new WhereTemplate[] { p });
      }
    }

    #region Fill PropertyGrid
    public override void FillPropertyGrid(string name)
    {
      // Both images are cleared because this grid shows none, and CreateProperies also hides the
      // image area.
      Image1 = null;
      Image2 = null;

      _orderrange = LoadData(name);
      // LoadData never returns null, so the ID can be read before the null check below.
      _CurrentPrincipleID = _orderrange.ID;

      if (_orderrange != null)
      {

        Name = _orderrange.Name;
        // The NAME column size limits how long an entered name may be.
        NameMaxLength = _orderrange.GetFieldInfo("NAME").ColumnSize;
      }

      CreateProperies();
    }



    public void CreateProperies()
    {
      ObservableCollection<BasePropertyViewModel> props = new ObservableCollection<BasePropertyViewModel>();

      GroupPropertyViewModel _orderrangeGroupItem = FillRangeProperties();
      _orderrangeGroupItem.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
      props.Add(_orderrangeGroupItem);

      GroupPropertyViewModel _orderrangeStatusGroupItem = FillCurrentRangeProperties();
      _orderrangeStatusGroupItem.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
      props.Add(_orderrangeStatusGroupItem);

      // The old properties are released only after the new groups are built. The two change
      // notifications make the bound view pick up the new collection and its visibility.
      DestroyProperties();
      this.Properties = props;

      OnPropertyChanged(() => this.Properties);
      OnPropertyChanged(() => PropertyGridVisible);

      this.IsImageVisibility = false;
    }

    private GroupPropertyViewModel FillRangeProperties()
    {
      _groupPrinciple = new GroupPropertyViewModel();
      // Each label is looked up by its text id, with the German text as the fallback.
      _groupPrinciple.Label = Translate(19591, "Nummernkreisdefinition");
      _groupPrinciple.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

      if (_groupPrinciple != null)
      {
        _groupPrinciple.Properties.Add(CreateTextBox(19592, "Präfix", FIELD_ID.PREFIX, _orderrange));
        _groupPrinciple.Properties.Add(CreateNumTextBox(19594, "Auftragsnummernlänge", FIELD_ID.NRLENGTH, _orderrange));
        _groupPrinciple.Properties.Add(CreateTextBox(19595, "Füllzeichen", FIELD_ID.FILLCHAR, _orderrange));

        // Offers the date formats from the data list; the index of the chosen entry is stored in
        // DateMode by SetComboBoxValue.
        _groupPrinciple.Properties.Add(CreateComboBox(19593, "Datumsformat", FIELD_ID.MODEDATE, _orderrange,
          _dataList.GetList(IMOSDATALIST_TYPE.RANGENUMBER_DATE)));

        _groupPrinciple.Properties.Add(CreateCommentTextBox(9362, "Kommentar", FIELD_ID.COMMENT, _orderrange));

        // An EmptyPropertyViewModel is added as the last entry of the definition group.
        _groupPrinciple.Properties.Add(new EmptyPropertyViewModel());
      }
      _groupPrinciple.IsExpanded = true;
      return _groupPrinciple;
    }

    private GroupPropertyViewModel FillCurrentRangeProperties()
    {
      _groupCurrentRange = new GroupPropertyViewModel();
      _groupCurrentRange.Label = Translate(19596, "Aktueller Stand des Nummernkreises");
      _groupCurrentRange.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

      if (_groupCurrentRange != null)
      {
        _groupCurrentRange.Properties.Add(CreateNumTextBox(18106, "Reihenfolgenummer", FIELD_ID.CURRENTNR, _orderrange));
      }
      _groupCurrentRange.IsExpanded = true;
      // Disabled so the current sequence number is only shown; SaveAs resets it directly on the
      // record.
      _groupCurrentRange.Enabled = false;
      return _groupCurrentRange;
    }
    #endregion

    /// <summary>
    /// Every known field maps to the same NO_IMAGE resource. A value outside the enum leaves img
    /// null.
    /// </summary>
    private ImageSource GetImage(ICmsOrderRange _group, FIELD_ID type)
    {
      ImageSource img = null;

      switch (type)
      {
        case FIELD_ID.NAME:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.COMMENT:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.PREFIX:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.NRLENGTH:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.FILLCHAR:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.CURRENTNR:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.MODEDATE:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.SOURCE:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.PRODUCER:
          img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
      }
      return img;
    }

    #region get/set Properties

    protected override int GetStringLength<T>(IimosData fields, T type)
    {
      // The as-cast to a nullable FIELD_ID gives null when T is not FIELD_ID. Together with the
      // type check, that means any other key or record type throws NotSupportedException rather
      // than being ignored.
      var typ = type as FIELD_ID?;
      if (typ == null || !(fields is ICmsOrderRange))
      {
        throw new System.NotSupportedException();
      }
      return GetStringLength((ICmsOrderRange)fields, typ.Value);
    }

    private int GetStringLength(ICmsOrderRange _range, FIELD_ID type)
    {
      int res;
      // Lengths come from the size of the matching database column. NRLENGTH, CURRENTNR and
      // MODEDATE have no case here, so they reach default, log a warning and return 0.
      switch (type)
      {
        case FIELD_ID.NAME:
          res = _range.GetFieldInfo("NAME").ColumnSize;
          break;
        case FIELD_ID.COMMENT:
          res = _range.GetFieldInfo("COMMENT").ColumnSize;
          break;
        case FIELD_ID.PREFIX:
          res = _range.GetFieldInfo("PREFIX").ColumnSize;
          break;
        case FIELD_ID.FILLCHAR:
          res = _range.GetFieldInfo("FILLCHAR").ColumnSize;
          break;
        case FIELD_ID.SOURCE:
          res = _range.GetFieldInfo("SOURCE").ColumnSize;
          break;
        case FIELD_ID.PRODUCER:
          res = _range.GetFieldInfo("PRODUCER").ColumnSize;
          break;
        default:
          imosLogging.Log(CoderE.Dev, SeverityE.Warning, string.Format("OrderRangePropertyGridViewModel.GetStringLength(ICmsOrderRange, FIELD_ID): type {0} not implemented, res == 0", type));
          res = 0;
          break;
      }
      return res;
    }


    protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
    {
      var typ = type as FIELD_ID?;
      if (typ == null || !(fields is ICmsOrderRange))
      {
        throw new System.NotSupportedException();
      }
      SetStringValue((ICmsOrderRange)fields, typ.Value, newValue);
    }

    private void SetStringValue(ICmsOrderRange _item, FIELD_ID type, string newValue)
    {
      int res;

      switch (type)
      {
        // NAME and MODEDATE have no case, so text set for them is ignored. The name goes through
        // the Name property and the date mode through the combo box setter.
        case FIELD_ID.COMMENT:
          _item.Comment = newValue;
          break;
        case FIELD_ID.PREFIX:
          _item.Prefix = newValue;
          break;
        case FIELD_ID.FILLCHAR:
          _item.Fillchar = newValue;
          break;
        case FIELD_ID.SOURCE:
          _item.Source = newValue;
          break;
        case FIELD_ID.PRODUCER:
          _item.Producer = newValue;
          break;
        case FIELD_ID.CURRENTNR:
          // Text that does not parse, such as "12a", leaves the stored number unchanged without
          // reporting an error. "42" stores 42.
          if (TryParseInvariantCulture(newValue, out res))
          {
            _item.CurrentNr = res;
          }
          break;
        case FIELD_ID.NRLENGTH:
          if (TryParseInvariantCulture(newValue, out res))
          {
            _item.NrLength = res;
          }
          break;
      }
    }
    protected override string GetStringValue<T>(IimosData fields, T type)
    {
      var typ = type as FIELD_ID?;
      if (typ == null || !(fields is ICmsOrderRange))
      {
        throw new System.NotSupportedException();
      }
      return GetStringValue((ICmsOrderRange)fields, typ.Value);
    }

    private string GetStringValue(ICmsOrderRange _item, FIELD_ID type)
    {
      // Field ids without a case, NAME and MODEDATE, read as an empty string.
      string res = string.Empty;
      switch (type)
      {
        case FIELD_ID.COMMENT:
          res = _item.Comment;
          break;
        case FIELD_ID.PREFIX:
          res = _item.Prefix;
          break;
        case FIELD_ID.FILLCHAR:
          res = _item.Fillchar;
          break;
        case FIELD_ID.SOURCE:
          res = _item.Source;
          break;
        case FIELD_ID.PRODUCER:
          res = _item.Producer;
          break;
        case FIELD_ID.CURRENTNR:
          // Numbers are handed to the grid as text and parsed back in SetStringValue.
          res = _item.CurrentNr.ToString();
          break;
        case FIELD_ID.NRLENGTH:
          res = _item.NrLength.ToString();
          break;
      }
      return res;
    }

    protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
    {
      var typ = type as FIELD_ID?;
      if (typ == null || !(fields is ICmsOrderRange))
      {
        throw new System.NotSupportedException();
      }
      var _item = (ICmsOrderRange)fields;
      var _typ = typ.Value;

      switch (_typ)
      {
        case FIELD_ID.MODEDATE:
          // Only MODEDATE is handled, and it stores the list index of the chosen element. Other
          // field ids leave the record unchanged.
          _item.DateMode = newValue.Index;
          break;
      }
    }
    protected override object GetComboBoxValue<T>(IimosData fields, T type)
    {
      var typ = type as FIELD_ID?;
      if (typ == null || !(fields is ICmsOrderRange))
      {
        throw new System.NotSupportedException();
      }
      var _item = (ICmsOrderRange)fields;
      var _typ = typ.Value;

      object res = null;
      switch (_typ)
      {
        case FIELD_ID.MODEDATE:
          // Returns the stored DateMode index as an object; any other field id returns null.
          res = _item.DateMode;
          break;
      }
      return res;
    }
    #endregion
  }
}

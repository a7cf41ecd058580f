/*
 * Shows one address record in a property grid, lets the user edit its fields, and saves, copies or
 * deletes it. FillTheGrid and FillPropertyGridWithOrdername choose the record: one is loaded by
 * stored name, one by ID, or a blank one is attached to an order. Then CreateProperies rebuilds
 * the expander groups. Each editor is built with a FIELD_ID key and the record, and the generic
 * overrides turn that key into a read or write of the matching property. The expanded state of the
 * groups is saved and restored by their position in Properties, so the build order matters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

using ImosModelBasisdaten = imos.Data.Model.Basisdaten;
using ImosModelOrganizer = imos.Data.Model.Organizer;

namespace ElementManagerControl.ViewModel.Content.Kalkulation.PropertyGridElements
{
  public class CmsIncidentAdressenPropertyGridViewModel : BasePropertyGridViewModel
  {
    /// <summary>
    /// Keys handed to the editor factories and switched on by every override below. A new member
    /// needs a case in each switch that should handle it. Without one, the string getter returns
    /// empty, the combo getter returns null, GetStringLength logs an error and returns 0, and both
    /// setters ignore the value.
    /// </summary>
    private enum FIELD_ID
    {
      ANREDE,
      VORNAME1,
      VORNAME2,
      NACHNAME,
      FIRMA,
      KATEGORIE,
      KDNR,
      STR,
      PLZ,
      ORT,
      LAND,
      REGION,
      WEBSITE,
      PHONE1,
      PHONE2,
      FAX,
      MOBILE,
      EMAIL1,
      EMAIL2,
      ORDERCONDITION,
      PAYMENTCONDITION,
      CALCSHEMEDEF,
      MWST
    }

    /// <summary>
    /// Read only while CreateProperies builds the groups, so a change takes effect at the next
    /// rebuild. It defaults to true, which leaves out the conditions group.
    /// </summary>
    public bool IsInternallMode { get => _isInternalMode; set => _isInternalMode = value; }
    protected bool _isInternalMode = true;
    /// <summary>
    /// Replaced on every CreateProperies and null before the first one; DisableGrid and SaveAs
    /// forward to it.
    /// </summary>
    private AdressenExpanderPropertyViewModel _discountitemsGroup = null;
    /// <summary>
    /// The record every editor is bound to. FillTheGrid and FillPropertyGridWithOrdername replace
    /// it; GetMainDataBaseItem creates it when it is missing.
    /// </summary>
    protected ImosModelOrganizer.CmsIncidentAdress _adress;
    public ImosModelOrganizer.CmsIncidentAdress Adress { get { return _adress; } set { _adress = value; } }

    public CmsIncidentAdressenPropertyGridViewModel()
    {
    }

    /// <summary>
    /// Counterpart of DisableReceiver; the two add and remove this instance's message methods on
    /// the broker.
    /// </summary>
    public void EnableReceiver()
    {
      AddMessageMethodsToMessageBroker();
    }

    public void DisableReceiver()
    {
      RemoveMessageMethodsFromMessageBroker();
    }

    protected override void Initialize()
    {
      base.Initialize();
    }

    protected override void Deinitialize()
    {
      base.Deinitialize();
    }

    /// <summary>
    /// Sucht mit der StringID nach dem Datensatz und befüllt das PropertyGrid
    /// </summary>
    /// <param name="_ID"></param>
    public void FillPropertyGridByID(string _ID)
    {
      // Mode 1 makes FillTheGrid look the record up by its ID column instead of its stored name.
      FillTheGrid(_ID, 1);
    }

    /// <summary>
    /// Reads nothing from the database: it starts from a blank record and stamps the order name and
    /// ID onto it. Unlike FillTheGrid, it leaves Name and NameMaxLength as they were.
    /// </summary>
    public void FillPropertyGridWithOrdername(string _ordername, Int32 _orderid)
    {
      Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONTACTS);
      Image2 = null;

      var adress = new ImosModelOrganizer.CmsIncidentAdress(_sqlConnect);
      // ReadEmptyFields gives the record its empty field set before the order data is assigned.
      adress.ReadEmptyFields();

      adress.Ordername = _ordername;
      adress.OrderID = _orderid;
      _adress = adress;

      CreateProperies();
    }

    public override void FillPropertyGrid(string name)
    {
      // Mode 0 looks the record up by the NAMESAVEAS column.
      FillTheGrid(name, 0);
    }

    /// <summary>
    /// iMode 0 selects LoadAdressData; any other value selects LoadAdressDataByID. For example,
    /// FillTheGrid("Muster", 0) queries NAMESAVEAS = "Muster", and FillTheGrid(id, 1) queries ID =
    /// id.
    /// </summary>
    public void FillTheGrid(string name, int iMode)
    {
      Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CONTACTS);
      Image2 = null;
      if (iMode == 0)
      {
        _adress = LoadAdressData(name);
      }
      else
      {
        _adress = LoadAdressDataByID(name);
      }
      // Both loaders here build and return a new object, but they are virtual, so an override
      // could return null; in that case the name fields are left untouched.
      if (_adress != null)
      {
        Name = _adress.NameSaveAs;
        // The editable name is limited to the size of the NAME column.
        NameMaxLength = _adress.GetFieldInfo("NAME").ColumnSize;
      }
      CreateProperies();
    }

    /// <summary>
    /// Builds the groups in a fixed order: customer, address, phone numbers, internet, the
    /// conditions group (only when not in internal mode), and last the discount item expander.
    /// GetControlSettings and SetControlSettings key the expander state by position, so changing
    /// this order, or switching the mode, shifts which group a stored setting applies to.
    /// </summary>
    public void CreateProperies()
    {
      var propList = new ObservableCollection<BasePropertyViewModel>();

      var kundegrp = FillGroupProperty_Kunde();
      kundegrp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCUSTOMER_16);
      propList.Add(kundegrp);

      var adressgrp = FillGroupProperty_Anschrift();
      adressgrp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPADRESS_16);
      propList.Add(adressgrp);

      var telegrp = FillGroupProperty_Nummern();
      telegrp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPPHONE_16);
      propList.Add(telegrp);

      var internetgrp = FillGroupProperty_Internet();
      internetgrp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPINTERNET_16);
      propList.Add(internetgrp);

      // This is the only place the conditions group is added, so in internal mode it never appears
      // in Properties.
      if (!_isInternalMode)
      {
        var directgrp = FillGroupProperty_Bedingungen();
        directgrp.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCHARACTERISTIC_16);
        propList.Add(directgrp);
      }

      //************** Artikelrabatt-Liste ******************/
      _discountitemsGroup = new AdressenExpanderPropertyViewModel(_adress.ParentId, true);
      propList.Add(_discountitemsGroup);

      //***************** Expander haben dem PropertyGrid zugewiesen **************************/
      DestroyProperties();
      Properties = propList;
      OnPropertyChanged(() => Properties);
      OnPropertyChanged(() => PropertyGridVisible);
    }

    /// <summary>
    /// Expanded by default. When _adress is null, it returns the labelled group with no editors.
    /// </summary>
    public GroupPropertyViewModel FillGroupProperty_Kunde()
    {
      var group = new GroupPropertyViewModel();
      group.Label = Translate(9548, "Kunde");
      group.IsExpanded = true;

      if (_adress != null)
      {
        group.Properties.Add(CreateTextBox<FIELD_ID>(19153, "Anrede", FIELD_ID.ANREDE, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19154, "Vorname", FIELD_ID.VORNAME1, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19155, "Weitere Vornamen", FIELD_ID.VORNAME2, _adress));

        // Only Nachname gets an explicit MaxLength taken from its column here; the other text
        // boxes get theirs through GetStringLength.
        var tb = CreateTextBox<FIELD_ID>(19156, "Nachname", FIELD_ID.NACHNAME, _adress);
        tb.MaxLength = _adress.GetFieldInfo("NACHNAME").ColumnSize;
        group.Properties.Add(tb);
        group.Properties.Add(CreateTextBox<FIELD_ID>(19157, "Firma", FIELD_ID.FIRMA, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19158, "Kontaktkategorie", FIELD_ID.KATEGORIE, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19159, "Kundennummer", FIELD_ID.KDNR, _adress));
        // VAT is edited as a float in a numeric box. Its value still passes through the string
        // hooks, whose MWST cases convert with DataFieldConverter.
        group.Properties.Add(CreateNumTextBox<FIELD_ID>(19160, "MwSt - Satz (%)", FIELD_ID.MWST, _adress, NumBasePropertyViewModel.CONV_TYPE.CONVERT_FLT));
        group.Properties.Add(new EmptyPropertyViewModel());
      }
      return group;
    }

    public GroupPropertyViewModel FillGroupProperty_Anschrift()
    {
      var group = new GroupPropertyViewModel();
      group.Label = Translate(19161, "Adresse");
      group.IsExpanded = true;

      if (_adress != null)
      {
        group.Properties.Add(CreateTextBox<FIELD_ID>(19162, "Straße", FIELD_ID.STR, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19163, "Postleitzahl", FIELD_ID.PLZ, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19164, "Ort", FIELD_ID.ORT, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19165, "Land", FIELD_ID.LAND, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19166, "Region", FIELD_ID.REGION, _adress));
        group.Properties.Add(new EmptyPropertyViewModel());
      }
      return group;
    }

    public GroupPropertyViewModel FillGroupProperty_Nummern()
    {
      var group = new GroupPropertyViewModel();
      group.Label = Translate(19167, "Telefonnummern");
      // The phone group, like the internet group, starts collapsed, while the customer and address
      // groups start expanded.
      group.IsExpanded = false;

      if (_adress != null)
      {
        group.Properties.Add(CreateTextBox<FIELD_ID>(19168, "Telefon", FIELD_ID.PHONE1, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19169, "Zus. Telefon", FIELD_ID.PHONE2, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19170, "Fax", FIELD_ID.FAX, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19172, "Mobil", FIELD_ID.MOBILE, _adress));
        group.Properties.Add(new EmptyPropertyViewModel());
      }
      return group;
    }

    public GroupPropertyViewModel FillGroupProperty_Internet()
    {
      var group = new GroupPropertyViewModel();
      group.Label = Translate(19171, "Internet");
      group.IsExpanded = false;

      if (_adress != null)
      {
        group.Properties.Add(CreateTextBox<FIELD_ID>(19173, "Email", FIELD_ID.EMAIL1, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19174, "Zus. Email", FIELD_ID.EMAIL2, _adress));
        group.Properties.Add(CreateTextBox<FIELD_ID>(19175, "Website", FIELD_ID.WEBSITE, _adress));
        group.Properties.Add(new EmptyPropertyViewModel());
      }
      return group;
    }

    /// <summary>
    /// When called from CreateProperies, _isInternalMode is false, so IsVisible comes out true. The
    /// three combo lists are read from the database on every call: condition type 1 for delivery, 0
    /// for payment, and the calculation schemes. Chosen items are stored as their Int32 keys by
    /// SetComboBoxValue.
    /// </summary>
    public GroupPropertyViewModel FillGroupProperty_Bedingungen()
    {
      var btnGroup = new GroupPropertyViewModel();
      btnGroup.Label = Translate(19176, "Bedingungen");
      btnGroup.IsExpanded = true;
      btnGroup.IsVisible = !_isInternalMode;

      if (_adress != null)
      {
        // The explicit cast throws InvalidCastException if the collection returns a list of
        // another type.
        var orderConditionList = (ObservableCollection<ImosModelBasisdaten.DataListElement>)new ImosModelOrganizer.ConditionCollection(_sqlConnect, 1, "").GetCollectionNameList();
        btnGroup.Properties.Add(CreateComboBox<FIELD_ID>(19124, "Lieferbedingung", FIELD_ID.ORDERCONDITION, _adress, orderConditionList));

        var paymentConditionList = (ObservableCollection<ImosModelBasisdaten.DataListElement>)new ImosModelOrganizer.ConditionCollection(_sqlConnect, 0, "").GetCollectionNameList();
        btnGroup.Properties.Add(CreateComboBox<FIELD_ID>(19125, "Zahlungsbedingung", FIELD_ID.PAYMENTCONDITION, _adress, paymentConditionList));

        var calcShemesList = (ObservableCollection<ImosModelBasisdaten.DataListElement>)new ImosModelOrganizer.CalcShemeCollection(_sqlConnect).GetCalcShemeNameList();
        btnGroup.Properties.Add(CreateComboBox<FIELD_ID>(19026, "Kalkulationsprinzip", FIELD_ID.CALCSHEMEDEF, _adress, calcShemesList));
      }
      return btnGroup;
    }

    //*************************** ExpanderState merken und wiederherstellen *******************/
    /// <summary>
    /// Expander ein und ausschalten
    /// </summary>
    public void SetControlSettings(Dictionary<string, bool> _settings)
    {
      int ii = 0;
      // Iterates Properties directly, so a grid must already have been built.
      foreach (var item in Properties)
      {
        if (item != null && item is GroupPropertyViewModel)
        {
          GroupPropertyViewModel gpvm = (GroupPropertyViewModel)item;
          if (_settings.ContainsKey(ii.ToString()))
          {
            gpvm.IsExpanded = _settings[ii.ToString()];
          }
          ii = ii + 1;
        }
      }
    }

    /// <summary>
    /// Inverse of SetControlSettings: it uses the same counting, giving keys "0", "1" and so on in
    /// build order. The customer, address, phone and internet groups get "0" to "3", and the
    /// conditions group, when present, gets "4".
    /// </summary>
    public Dictionary<string, bool> GetControlSettings()
    {
      Dictionary<string, bool> _res = new Dictionary<string, bool>();
      int ii = 0;
      foreach (var item in Properties)
      {
        if (item != null && item is GroupPropertyViewModel)
        {
          GroupPropertyViewModel gpvm = (GroupPropertyViewModel)item;
          _res.Add(ii.ToString(), gpvm.IsExpanded);
          ii = ii + 1;
        }
      }
      return _res;
    }

    /// <summary>
    /// alle Buttons ausschalten
    /// </summary>
    public void DisableGrid()
    {
      if (_discountitemsGroup != null)
      {
        _discountitemsGroup.DisableGrid();
      }
    }

    /// <summary>
    /// A record with Sys set is reported as write protected; a missing record gives NONE.
    /// </summary>
    public ContentBaseItemViewModel.StatusFlags GetStatus()
    {
      ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;
      if (_adress != null && _adress.Sys)
      {
        result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
      }

      return result;
    }

    /// <summary>
    /// den geladenen Datensatz mit einem neuen Namen speichern - Kopie erstellen
    /// </summary>
    /// <param name="newname"></param>
    /// <param name="newOrderID"></param>
    public void SaveAs(string newname, Int32 newOrderID)
    {
      if (_adress != null)
      {
        _adress.Id = Guid.NewGuid();
        _adress.Ordername = newname;
        _adress.OrderID = newOrderID;
        _adress.Insert();
      }

      if (_discountitemsGroup != null)
      {
        _discountitemsGroup.SaveNewItems(_adress.Id);
      }
    }

    /// <summary>
    /// löschen des angezeigten Datensatzes
    /// </summary>
    public void DeleteData()
    {
      if (_adress != null)
      {
        ImosModelOrganizer.CmsContactsDiscount.Delete(_sqlConnect, _adress.Id.ToString()); 
        var where = new imos.Data.WhereTemplate();
        where.ID = "ID";
        where.Value = _adress.Id;
        _adress.Delete(where);
      }
    }

    /// <summary>
    /// Ensures callers get a record: if none is loaded, a blank one is created, and it also becomes
    /// the record later grids are built from.
    /// </summary>
    public override imos.Data.ImosDataBase GetMainDataBaseItem()
    {
      if (_adress == null)
      {
        _adress = new ImosModelOrganizer.CmsIncidentAdress(_sqlConnect);
        _adress.ReadEmptyFields();
      }
      return _adress;
    }

    /// <summary>
    ///  lädt die Daten mit der Datenbasis-ID
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public virtual ImosModelOrganizer.CmsIncidentAdress LoadAdressDataByID(string _ID)
    {
      var adress = new ImosModelOrganizer.CmsIncidentAdress(_sqlConnect);
      var where = new imos.Data.WhereTemplate();
      where.ID = "ID";
      where.Value = _ID;

      if (!string.IsNullOrEmpty(_ID))
      {
        adress.Read(where);
      }
      else
      {
        adress.ReadEmptyFields();
      }
      return adress;
    }

    /// <summary>
    /// lädt die Adressdaten über den gespeicherten Namen
    /// </summary>
    /// <param name="ElementName"></param>
    public virtual ImosModelOrganizer.CmsIncidentAdress LoadAdressData(String ElementName)
    {
      var adress = new ImosModelOrganizer.CmsIncidentAdress(_sqlConnect);
      var where = new imos.Data.WhereTemplate();
      where.ID = "NAMESAVEAS";
      where.Value = ElementName;
      if (!string.IsNullOrEmpty(ElementName))
      {
        adress.Read(where);
      }
      return adress;
    }

    /// <summary>
    /// `type as FIELD_ID?` is null whenever T is not FIELD_ID. That case, or a record that does not
    /// implement ICmsIncidentAdress, raises NotSupportedException before any field is touched.
    /// </summary>
    protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
    {
      var _type = type as FIELD_ID?;

      if (!_type.HasValue || !(fields is ImosModelOrganizer.ICmsIncidentAdress))
      {
        throw new NotSupportedException();
      }

      return GetStringValue((ImosModelOrganizer.ICmsIncidentAdress)fields, _type.Value);
    }

    /// <summary>
    /// The three combo keys have no case here and come back as String.Empty. VAT is the only value
    /// converted, going from float to string through DataFieldConverter.
    /// </summary>
    private String GetStringValue(ImosModelOrganizer.ICmsIncidentAdress adress, FIELD_ID type)
    {
      String result = String.Empty;
      switch (type)
      {
        case FIELD_ID.ANREDE:
          result = adress.Anrede;
          break;
        case FIELD_ID.VORNAME1:
          result = adress.Vorname1;
          break;
        case FIELD_ID.VORNAME2:
          result = adress.Vorname2;
          break;
        case FIELD_ID.NACHNAME:
          result = adress.Nachname;
          break;
        case FIELD_ID.FIRMA:
          result = adress.Firma;
          break;
        case FIELD_ID.KATEGORIE:
          result = adress.Kategorie;
          break;
        case FIELD_ID.KDNR:
          result = adress.Kdnr;
          break;
        case FIELD_ID.STR:
          result = adress.Strasse;
          break;
        case FIELD_ID.PLZ:
          result = adress.Plz;
          break;
        case FIELD_ID.ORT:
          result = adress.Ort;
          break;
        case FIELD_ID.LAND:
          result = adress.Land;
          break;
        case FIELD_ID.REGION:
          result = adress.Region;
          break;
        case FIELD_ID.PHONE1:
          result = adress.Phone1;
          break;
        case FIELD_ID.PHONE2:
          result = adress.Phone2;
          break;
        case FIELD_ID.FAX:
          result = adress.Fax;
          break;
        case FIELD_ID.MOBILE:
          result = adress.Mobile;
          break;
        case FIELD_ID.EMAIL1:
          result = adress.Email1;
          break;
        case FIELD_ID.EMAIL2:
          result = adress.Email2;
          break;
        case FIELD_ID.WEBSITE:
          result = adress.Website;
          break;
        case FIELD_ID.MWST:
          result = DataFieldConverter.ConvertToString(adress.Mwst);
          break;
        default:
          break;
      }
      return result;
    }

    /// <summary>
    /// Returns the stored Int32 keys, boxed as object, for the three combo fields and null for any
    /// other key. The local _adress hides the field, so values come from the fields argument, not
    /// from the loaded record.
    /// </summary>
    protected override object GetComboBoxValue<T>(imos.Data.IimosData fields, T type)
    {
      var _type = type as FIELD_ID?;

      if (!_type.HasValue || !(fields is ImosModelOrganizer.ICmsIncidentAdress))
      {
        throw new NotSupportedException();
      }

      ImosModelOrganizer.ICmsIncidentAdress _adress = fields as ImosModelOrganizer.ICmsIncidentAdress;
      object result = null;

      if (_type.HasValue)
      {
        switch (_type.Value)
        {
          case FIELD_ID.ORDERCONDITION:
            result = _adress.ConditionOrder;
            break;
          case FIELD_ID.PAYMENTCONDITION:
            result = _adress.ConditionPayment;
            break;
          case FIELD_ID.CALCSHEMEDEF:
            result = _adress.CalcShemeId;
            break;
          default:
            break;
        }
      }
      return result;
    }

    private object GetComboBoxValue(ImosModelOrganizer.ICmsIncidentAdress adress, FIELD_ID type)
    { 
      object _res = null;
      switch (type)
      {
        case FIELD_ID.ORDERCONDITION:
          _res = adress.ConditionOrder; break;
        case FIELD_ID.PAYMENTCONDITION:
          _res = adress.ConditionPayment; break;
        case FIELD_ID.CALCSHEMEDEF:
          _res = adress.CalcShemeId; break;
        default:
          break;
      }
      return _res;
    }

    /// <summary>
    /// Uses the same key and record checks as the other hooks, then delegates to the private
    /// lookup.
    /// </summary>
    protected override ImageSource GetImage<T>(imos.Data.IimosData fields, T type)
    {
      var _type = type as FIELD_ID?;

      if (!_type.HasValue || !(fields is ImosModelOrganizer.ICmsIncidentAdress))
      {
        throw new NotSupportedException();
      }

      return GetImage((ImosModelOrganizer.ICmsIncidentAdress)fields, _type.Value);
    }

    /// <summary>
    /// All 23 members of FIELD_ID map to NO_IMAGE. Only a value outside the enum reaches the
    /// default and gets null.
    /// </summary>
    private ImageSource GetImage(ImosModelOrganizer.ICmsIncidentAdress adress, FIELD_ID type)
    {
      ImageSource result = null;

      switch (type)
      {
        case FIELD_ID.ANREDE:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.VORNAME1:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.VORNAME2:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.NACHNAME:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.FIRMA:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.KATEGORIE:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.KDNR:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.STR:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.PLZ:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.ORT:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.LAND:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.REGION:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.WEBSITE:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.PHONE1:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.PHONE2:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.FAX:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.MOBILE:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.EMAIL1:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.EMAIL2:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.ORDERCONDITION:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.PAYMENTCONDITION:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.CALCSHEMEDEF:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        case FIELD_ID.MWST:
          result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          break;
        default:
          break;
      }

      return result;
    }

    /// <summary>
    /// Uses the same key and record checks as the other hooks; the private overload supplies the
    /// column size that limits text length.
    /// </summary>
    protected override int GetStringLength<T>(imos.Data.IimosData fields, T type)
    {
      var _type = type as FIELD_ID?;

      if (!_type.HasValue || !(fields is ImosModelOrganizer.ICmsIncidentAdress))
      {
        throw new NotSupportedException();
      }

      return GetStringLength((ImosModelOrganizer.ICmsIncidentAdress)fields, _type.Value);
    }

    /// <summary>
    /// Each text field's limit is the ColumnSize of the column named in its case. MWST and the
    /// three combo keys have no case and fall to the default.
    /// </summary>
    private int GetStringLength(ImosModelOrganizer.ICmsIncidentAdress center, FIELD_ID type)
    {
      int result;
      switch (type)
      {
        case FIELD_ID.ANREDE:
          result = center.GetFieldInfo("NAME").ColumnSize;
          break;
        case FIELD_ID.VORNAME1:
          result = center.GetFieldInfo("VORNAME1").ColumnSize;
          break;
        case FIELD_ID.VORNAME2:
          result = center.GetFieldInfo("VORNAME2").ColumnSize;
          break;
        case FIELD_ID.NACHNAME:
          result = center.GetFieldInfo("NACHNAME").ColumnSize;
          break;
        case FIELD_ID.FIRMA:
          result = center.GetFieldInfo("FIRMA").ColumnSize;
          break;
        case FIELD_ID.KATEGORIE:
          result = center.GetFieldInfo("KATEGORIE").ColumnSize;
          break;
        case FIELD_ID.KDNR:
          result = center.GetFieldInfo("KDNR").ColumnSize;
          break;
        case FIELD_ID.STR:
          result = center.GetFieldInfo("STR").ColumnSize;
          break;
        case FIELD_ID.PLZ:
          result = center.GetFieldInfo("PLZ").ColumnSize;
          break;
        case FIELD_ID.ORT:
          result = center.GetFieldInfo("ORT").ColumnSize;
          break;
        case FIELD_ID.LAND:
          result = center.GetFieldInfo("LAND").ColumnSize;
          break;
        case FIELD_ID.REGION:
          result = center.GetFieldInfo("REGION").ColumnSize;
          break;
        case FIELD_ID.WEBSITE:
          result = center.GetFieldInfo("WEBSITE").ColumnSize;
          break;
        case FIELD_ID.PHONE1:
          result = center.GetFieldInfo("PHONE1").ColumnSize;
          break;
        case FIELD_ID.PHONE2:
          result = center.GetFieldInfo("PHONE2").ColumnSize;
          break;
        case FIELD_ID.FAX:
          result = center.GetFieldInfo("FAX").ColumnSize;
          break;
        case FIELD_ID.MOBILE:
          result = center.GetFieldInfo("MOBILE").ColumnSize;
          break;
        case FIELD_ID.EMAIL1:
          result = center.GetFieldInfo("EMAIL1").ColumnSize;
          break;
        case FIELD_ID.EMAIL2:
          result = center.GetFieldInfo("EMAIL2").ColumnSize;
          break;
        default:
          // An unmapped key is logged as an error and yields 0 rather than throwing, so the caller
          // gets a length of zero for that field.
          imos.Base.imosLogging.Log(imos.Base.CoderE.AAB, imos.Base.SeverityE.ERROR, string.Format("AdressenPropertyGridViewModel.GetStringLength(ICmsIncidentAdress, FIELD_ID): type {0} not implemented, res == 0", type));
          result = 0;
          break;
      }
      return result;
    }

    /// <summary>
    /// Uses the same key and record checks as GetStringValue, then writes through the private
    /// overload.
    /// </summary>
    protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
    {
      var _type = type as FIELD_ID?;

      if (!_type.HasValue || !(fields is ImosModelOrganizer.ICmsIncidentAdress))
      {
        throw new NotSupportedException();
      }

      SetStringValue((ImosModelOrganizer.ICmsIncidentAdress)fields, _type.Value, newValue);
    }

    /// <summary>
    /// Mirrors GetStringValue case for case. The combo keys have no case and are ignored.
    /// </summary>
    private void SetStringValue(ImosModelOrganizer.ICmsIncidentAdress adress, FIELD_ID type, String newValue)
    {
      switch (type)
      {
        case FIELD_ID.ANREDE:
          adress.Anrede = newValue;
          break;
        case FIELD_ID.VORNAME1:
          adress.Vorname1 = newValue;
          break;
        case FIELD_ID.VORNAME2:
          adress.Vorname2 = newValue;
          break;
        case FIELD_ID.NACHNAME:
          adress.Nachname = newValue;
          break;
        case FIELD_ID.FIRMA:
          adress.Firma = newValue;
          break;
        case FIELD_ID.KATEGORIE:
          adress.Kategorie = newValue;
          break;
        case FIELD_ID.KDNR:
          adress.Kdnr = newValue;
          break;
        case FIELD_ID.STR:
          adress.Strasse = newValue;
          break;
        case FIELD_ID.PLZ:
          adress.Plz = newValue;
          break;
        case FIELD_ID.ORT:
          adress.Ort = newValue;
          break;
        case FIELD_ID.LAND:
          adress.Land = newValue;
          break;
        case FIELD_ID.REGION:
          adress.Region = newValue;
          break;
        case FIELD_ID.PHONE1:
          adress.Phone1 = newValue;
          break;
        case FIELD_ID.PHONE2:
          adress.Phone2 = newValue;
          break;
        case FIELD_ID.FAX:
          adress.Fax = newValue;
          break;
        case FIELD_ID.MOBILE:
          adress.Mobile = newValue;
          break;
        case FIELD_ID.EMAIL1:
          adress.Email1 = newValue;
          break;
        case FIELD_ID.EMAIL2:
          adress.Email2 = newValue;
          break;
        case FIELD_ID.WEBSITE:
          adress.Website = newValue;
          break;
        case FIELD_ID.MWST:
          // The VAT field is assigned inside the callback the converter invokes with the parsed
          // float, not by this line directly.
          DataFieldConverter.ConvertFloatFromString(newValue, f => adress.Mwst = f);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Unlike the other hooks, a record that does not implement ICmsIncidentAdress is ignored
    /// silently instead of raising NotSupportedException.
    /// </summary>
    protected override void SetComboBoxValue<T>(imos.Data.IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
    {
      var _type = type as FIELD_ID?;

      if (fields is ImosModelOrganizer.ICmsIncidentAdress)
      {
        SetComboBoxValue((ImosModelOrganizer.ICmsIncidentAdress)fields, _type.Value, newValue);
      }
    }

    /// <summary>
    /// Stores the chosen item's Key, cast to Int32, in the matching field, which is the value
    /// GetComboBoxValue later hands back. Other keys are ignored.
    /// </summary>
    private void SetComboBoxValue(ImosModelOrganizer.ICmsIncidentAdress adress, FIELD_ID type, imos.Data.Model.Basisdaten.DataListElement newValue)
    {      
      switch (type)
      {
        case FIELD_ID.ORDERCONDITION:
          adress.ConditionOrder = (Int32)newValue.Key;
          break;
        case FIELD_ID.PAYMENTCONDITION:
          adress.ConditionPayment = (Int32)newValue.Key;
          break;
        case FIELD_ID.CALCSHEMEDEF:
          adress.CalcShemeId = (Int32)newValue.Key;
          break;
        default:
          break;
      }
    }
  }
}

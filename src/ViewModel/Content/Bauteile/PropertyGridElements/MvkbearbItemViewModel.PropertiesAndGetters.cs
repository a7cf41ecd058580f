/*
 * Binds one machining record, held in _kmsBearb, to a property grid row and its technology group.
 * Each measurement property turns a numeric field, or a numeric field paired with a text field,
 * into a display string through DataFieldConverter and then through mm2unit. Setters hand the
 * entered text back to DataFieldConverter and raise DataChanged. The overridden GetStringLength,
 * GetStringValue and GetComboBoxValue hooks pick a value by FIELD_ID; they accept only FIELD_ID
 * keys and IBearbeitung data and throw NotSupportedException for anything else. The row properties
 * read _kmsBearb directly, so it is expected to be set before they are bound.
 */
using System;
using imos;
using imos.Data;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Artikel;
using WPFFramework.ViewModel;
using WPFFramework.ContextMenus.DynContextMenus;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using ElementManagerControl.HelperClassen;
using imos.Base;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
  public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel,
                                                IContextMenuHandler,
                                                IGridViewAddNewRowViewModel,
                                                IGridViewDuplicateRowViewModel,
                                                IGridViewCopyPasteRowViewModel,
                                                IGridViewRemoveRowViewModel
  {
    /// <summary>
    /// Builds the "TechnologieDaten" group with numeric text boxes. Each box's FIELD_ID is one that
    /// GetStringValue maps to a parameter slot, for example WERKEZEUG to Param_16 and DREHZAHL to
    /// Param_01.
    /// </summary>
    private GroupPropertyViewModel FillGroupPropertyTechnologieDaten(bool schlosskasten)
    {
      var gvm = new GroupPropertyViewModel();
      gvm.Label = Translate(9500, "TechnologieDaten");
      gvm.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

      // When no record is set, the group still gets its label and placeholder image but no rows.
      if (_kmsBearb != null)
      {
        gvm.Properties.Add(CreateNumTextBox(11538, "Werkezeug", FIELD_ID.WERKEZEUG, _kmsBearb));
        gvm.Properties.Add(CreateNumTextBox(11539, "Vorschub XY", FIELD_ID.VORSCHUB_XY, _kmsBearb));
        gvm.Properties.Add(CreateNumTextBox(11540, "Vorschub Z", FIELD_ID.VORSCHUB_Z, _kmsBearb));
        gvm.Properties.Add(CreateNumTextBox(8150, "Drehzahl", FIELD_ID.DREHZAHL, _kmsBearb));
        gvm.Properties.Add(CreateNumTextBox(11542, "Zustellung", FIELD_ID.ZUSTELLUNG, _kmsBearb));

        // With schlosskasten set, the group gets three more rows, eight in all. These are the
        // ZUSTELLMASS_VORNE, ZUSTELLMASS_HINTEN and ZUSTELLTIEFE_VORNE fields, backed by Param_17
        // to Param_19.
        if(schlosskasten)
        {
          gvm.Properties.Add(CreateNumTextBox(11543, "Zustellmaß vorne", FIELD_ID.ZUSTELLMASS_VORNE, _kmsBearb));
          gvm.Properties.Add(CreateNumTextBox(11544, "Zustellmaß hinten", FIELD_ID.ZUSTELLMASS_HINTEN, _kmsBearb));
          gvm.Properties.Add(CreateNumTextBox(11545, "Zustelltiefe vorne", FIELD_ID.ZUSTELLTIEFE_VORNE, _kmsBearb));
        }
      }

      return gvm;
    }

    /// <summary>
    /// This row type reports no main database item and returns null.
    /// </summary>
    public override ImosDataBase GetMainDataBaseItem()
    {
      return null;
    }
    
    #region RowProps

    #region IBearbeitung.Properties

    public string Orienterung
    {
      get
      {
        // Converts the three orientation components of the record into a single orientation value,
        // then into its display string.
        return OrientierungTransform.GetOrienterungString(OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z));
      }

      set
      {
        DataChanged = true;
      }
    }

    /// <summary>
    /// Converts a millimetre string into display units using the feature value separators. If the
    /// helper returns null or an empty string, the original text is returned unchanged, so an empty
    /// input comes back empty.
    /// </summary>
    protected string mm2unit(string valueMM)
    {
      var res = WPFFramework.HelperClassen.CalculateFormulaHelper.mm2unit(valueMM, MerkmaleHelper.ConnAttrMerkmaleValueSeparators, 5u);
      if (!String.IsNullOrEmpty(res))
        return res;

      return valueMM;
    }

    /// <summary>
    /// Does the reverse of mm2unit and uses the same fallback: on a null or empty helper result,
    /// the input text is returned as is.
    /// </summary>
    protected string unit2mm(string valueUNIT)
    {
      var res = WPFFramework.HelperClassen.CalculateFormulaHelper.unit2mm(valueUNIT, MerkmaleHelper.ConnAttrMerkmaleValueSeparators);
      if (!String.IsNullOrEmpty(res))
        return res;

      return valueUNIT;
    }

    /// <summary>
    /// Combines the numeric Insert_X and its text counterpart SPlinx into one string.
    /// </summary>
    public string StartPunkx
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Insert_X, _kmsBearb.SPlinx);

        // When _lineareTeilung is set, the combined text is shown without unit conversion.
        // Otherwise it goes through mm2unit.
        if (_lineareTeilung)
          return val;
        return mm2unit(val);
      }

      set
      {
        // A null value leaves the record untouched, but DataChanged is still raised.
        // ConvertFloatFromString writes the result either through the float callback into Insert_X
        // or through the string callback into SPlinx.
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Insert_X = f; }, (string s) => { _kmsBearb.SPlinx = s; });

        DataChanged = true;
      }
    }

    /// <summary>
    /// Follows the same pattern as StartPunkx, using Insert_Y and SPliny.
    /// </summary>
    public string StartPunky
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Insert_Y, _kmsBearb.SPliny);

        if (_lineareTeilung)
          return val;
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Insert_Y = f; }, (string s) => { _kmsBearb.SPliny = s; });

        DataChanged = true;
      }
    }

    /// <summary>
    /// Follows the same pattern as StartPunkx, using Insert_Z and SPlinz.
    /// </summary>
    public string StartPunkz
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Insert_Z, _kmsBearb.SPlinz);

        if (_lineareTeilung)
          return val;
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Insert_Z = f; }, (string s) => { _kmsBearb.SPlinz = s; });

        DataChanged = true;
      }
    }

    /// <summary>
    /// The end point properties follow the start point pattern, using End_Pt_X/Y/Z and EPlinx/y/z,
    /// with the same _lineareTeilung bypass.
    /// </summary>
    public string EndPunkx
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.End_Pt_X, _kmsBearb.EPlinx);

        if (_lineareTeilung)
          return val;
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.End_Pt_X = f; }, (string s) => { _kmsBearb.EPlinx = s; });

        DataChanged = true;
      }
    }

    public string EndPunky
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.End_Pt_Y, _kmsBearb.EPliny);

        if (_lineareTeilung)
          return val;
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.End_Pt_Y = f; }, (string s) => { _kmsBearb.EPliny = s; });

        DataChanged = true;
      }
    }

    public string EndPunkz
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.End_Pt_Z, _kmsBearb.EPlinz);

        if (_lineareTeilung)
          return val;
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.End_Pt_Z = f; }, (string s) => { _kmsBearb.EPlinz = s; });

        DataChanged = true;
      }
    }

    /// <summary>
    /// Tiefe, Breite, DurchMesser and Raster format only the float field, with no text counterpart
    /// and no linear division bypass. Their setters supply only a float callback.
    /// </summary>
    public string Tiefe
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Deepnes);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Deepnes = f; });

        DataChanged = true;
      }
    }

    public string Breite
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Width);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Width = f; });

        DataChanged = true;
      }
    }

    public string DurchMesser
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Diameter);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Diameter = f; });

        DataChanged = true;
      }
    }

    /// <summary>
    /// Raster is backed by the record's Offset field.
    /// </summary>
    public string Raster
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Offset);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Offset = f; });

        DataChanged = true;
      }
    }

    #endregion IBearbeitung.Properties
    #region Berabeitns.Rechtecktasche.Properties

    /// <summary>
    /// The rectangular pocket sizes are stored in the generic parameter pairs Param_04 to Param_07
    /// and SParam_04 to SParam_07. Length, width, depth and corner radius map to 04, 05, 06 and 07
    /// in that order.
    /// </summary>
    public string RechtecktascheLange
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Param_04, _kmsBearb.SParam_04);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Param_04 = f; }, (string s) => { _kmsBearb.SParam_04 = s; });

        DataChanged = true;
      }
    }

    public string RechtecktascheBreite
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Param_05, _kmsBearb.SParam_05);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Param_05 = f; }, (string s) => { _kmsBearb.SParam_05 = s; });

        DataChanged = true;
      }
    }

    public string RechtecktascheTiefe
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Param_06, _kmsBearb.SParam_06);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Param_06 = f; }, (string s) => { _kmsBearb.SParam_06 = s; });

        DataChanged = true;
      }
    }

    public string RechtecktascheEckeRadius
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Param_07, _kmsBearb.SParam_07);
        return mm2unit(val);
      }

      set
      {
        if (value != null)
          DataFieldConverter.ConvertFloatFromString(value, (float f) => { _kmsBearb.Param_07 = f; }, (string s) => { _kmsBearb.SParam_07 = s; });

        DataChanged = true;
      }
    }

    #endregion Berabeitns.Rechtecktasche.Properties
    #region Berabeitns.Kreistasche.Properties

    /// <summary>
    /// Reads the same Param_04/SParam_04 pair as RechtecktascheLange, so the pocket type decides
    /// how that slot is labelled. This property has no setter.
    /// </summary>
    public string KreistascheDurchmesser
    {
      get
      {
        var val = DataFieldConverter.ConvertToString(_kmsBearb.Param_04, _kmsBearb.SParam_04);
        return mm2unit(val);
      }
    }

    #endregion Berabeitns.Kreistasche.Properties
    #region localProperties

    public string Name { get { return _kmsBearb.Name; } }
    #region typ

    public string TypeBearb
    {
      get
      {
        return GetStringFromBearbType();
      }
    }

    /// <summary>
    /// Maps the record's Type code to a translated label. Codes 1 to 10 each have a text id and a
    /// fallback string, for example 5 becomes "Rechtecktasche" and 7 becomes "Schlosskasten".
    /// </summary>
    private string GetStringFromBearbType()
    {
      string res = string.Empty;
      switch (_kmsBearb.Type)
      {
        case 1:
          res = Translate(7677, "Bohrloch");
          break;

        case 2:
          res = Translate(7678, "Nut");
          break;

        case 3:
          res = Translate(10019, "Lochreihe");
          break;

        case 4:
          res = Translate(1378, "Bearbeitung");
          break;

        case 5:
          res = Translate(7679, "Rechtecktasche");
          break;

        case 6:
          res = Translate(7680, "Kreistasche");
          break;

        case 7:
          res = Translate(7682, "Schlosskasten");
          break;

        case 8:
          res = Translate(5053, "Stulp");
          break;

        case 9:
          res = Translate(14017, "Objekt");
          break;

        case 10:
          res = Translate(1367, "Kontur");
          break;
      }

      // Any code outside 1 to 10 leaves res as string.Empty, so the grid shows a blank type.
      return res;
    }
    #endregion typ
    #endregion localProperties
    #region Bearbeitung.Properties

    /// <summary>
    /// The generic key is cast with "as FIELD_ID?", which is only non-null when T is FIELD_ID. A
    /// key of another enum type, or data that is not an IBearbeitung, ends in
    /// NotSupportedException.
    /// </summary>
    protected override int GetStringLength<T>(IimosData fields, T type)
    {
      var idType = type as FIELD_ID?;
      var kmsBearb = fields as IBearbeitung;

      if (idType == null || kmsBearb == null)
        throw new NotSupportedException();

      return GetStringLength(kmsBearb, idType.Value);
    }

    /// <summary>
    /// Returns the column size of the database field behind a text input. The grid uses it as the
    /// maximum text length.
    /// </summary>
    private int GetStringLength(IBearbeitung fields, FIELD_ID type)
    {
      int res;

      switch (type)
      {
        // INNENKONTUREN and KANTENPROFIL look up the column as "NAME", while VERBINDER and
        // WORKGROUP look it up as "Name". Both spellings are passed to GetFieldInfo as they stand.
        case FIELD_ID.INNENKONTUREN:
          res = fields.GetFieldInfo("NAME").ColumnSize;
          break;
        case FIELD_ID.KANTENPROFIL:
          res = fields.GetFieldInfo("NAME").ColumnSize;
          break;
        case FIELD_ID.VERBINDER:
          res = fields.GetFieldInfo("Name").ColumnSize;
          break;
        case FIELD_ID.WORKGROUP:
          res = fields.GetFieldInfo("Name").ColumnSize;
          OnPropertyChanged(() => Name);
          break;

        // The countersink fields report the size of their text columns, SCOUNTERSINK_H and
        // SCOUNTERSINK_B.
        case FIELD_ID.SENKUNG_TIEFE:
          res = fields.GetFieldInfo("SCOUNTERSINK_H").ColumnSize;
          break;
        case FIELD_ID.SENKUNG_DURCHMESSER:
          res = fields.GetFieldInfo("SCOUNTERSINK_B").ColumnSize;
          break;

        // Any other FIELD_ID logs a warning and returns 0.
        default:
          imosLogging.Log(CoderE._undefined, SeverityE.Warning, string.Format("MvkbearbItemViewModel.GetStringLength(IBearbeitung, FIELD_ID): type {0} not implemented, res == 0", type));
          res = 0;
          break;
      }

      return res;
    }

    /// <summary>
    /// Returns the raw stored text for a grid cell. Unlike the row properties, it does not apply
    /// mm2unit. It uses the same key and data checks as GetStringLength.
    /// </summary>
    protected override string GetStringValue<T>(IimosData fields, T type)
    {
      var idType = type as FIELD_ID?;
      var kmsBearb = fields as IBearbeitung;
      if (idType == null || kmsBearb == null)

        throw new NotSupportedException();

      // A FIELD_ID with no case below returns string.Empty rather than throwing.
      string res = string.Empty;

      switch (idType.Value)
      {
        // The linear division ids always combine the numeric and text forms, whatever
        // _bearbeitungenLineareTeilung holds.
        case FIELD_ID.LINEARE_UNTERTEILUNG_X:
          res = DataFieldConverter.ConvertToString(kmsBearb.Insert_X, kmsBearb.SPlinx);
          break;

        case FIELD_ID.LINEARE_UNTERTEILUNG_Y:
          res = DataFieldConverter.ConvertToString(kmsBearb.Insert_Y, kmsBearb.SPliny);
          break;

        // The plain and _NUM ids share one branch. When _bearbeitungenLineareTeilung is set, only
        // the text field (SPlinx) is returned; otherwise only the formatted float (Insert_X) is
        // returned. This flag is separate from the _lineareTeilung used by the row properties.
        case FIELD_ID.START_PUNKT_X:
        case FIELD_ID.START_PUNKT_X_NUM:
          res = _bearbeitungenLineareTeilung ? kmsBearb.SPlinx : DataFieldConverter.ConvertToString(kmsBearb.Insert_X);
          break;

        case FIELD_ID.START_PUNKT_Y:
        case FIELD_ID.START_PUNKT_Y_NUM:
          res = _bearbeitungenLineareTeilung ? kmsBearb.SPliny : DataFieldConverter.ConvertToString(kmsBearb.Insert_Y);
          break;

        case FIELD_ID.START_PUNKT_Z:
        case FIELD_ID.START_PUNKT_Z_NUM:
          res = _bearbeitungenLineareTeilung ? kmsBearb.SPlinz : DataFieldConverter.ConvertToString(kmsBearb.Insert_Z);
          break;

        case FIELD_ID.END_PUNKT_X:
        case FIELD_ID.END_PUNKT_X_NUM:
          res = _bearbeitungenLineareTeilung ? kmsBearb.EPlinx : DataFieldConverter.ConvertToString(kmsBearb.End_Pt_X);
          break;

        case FIELD_ID.END_PUNKT_Y:
        case FIELD_ID.END_PUNKT_Y_NUM:
          res = _bearbeitungenLineareTeilung ? kmsBearb.EPliny : DataFieldConverter.ConvertToString(kmsBearb.End_Pt_Y);
          break;

        case FIELD_ID.END_PUNKT_Z:
        case FIELD_ID.END_PUNKT_Z_NUM:
          res = _bearbeitungenLineareTeilung ? kmsBearb.EPlinz : DataFieldConverter.ConvertToString(kmsBearb.End_Pt_Z);
          break;

        // Depth, width and diameter pair each float with its text field, here Deepnes with
        // SDeepnes. The row properties for these values format only the float.
        case FIELD_ID.TIEFE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Deepnes, kmsBearb.SDeepnes);
          break;

        case FIELD_ID.BREITE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Width, kmsBearb.SWidth);
          break;

        case FIELD_ID.DURCHMESSER:
          res = DataFieldConverter.ConvertToString(kmsBearb.Diameter, kmsBearb.SDiameter);
          break;

        case FIELD_ID.SENKUNG_TIEFE:
          res = DataFieldConverter.ConvertToString(kmsBearb.CounterSink_H, kmsBearb.SCounterSink_H);
          break;
        // The countersink diameter is read from this view model's SenkungDurchmesser and
        // SenkungDurchmesserStr, not from the kmsBearb argument.
        case FIELD_ID.SENKUNG_DURCHMESSER:
          res = DataFieldConverter.ConvertToString(this.SenkungDurchmesser, this.SenkungDurchmesserStr);
          break;

        // Orientation components and Raster are formatted from their float fields only.
        case FIELD_ID.ORIENTIERUNG_X:
          res = DataFieldConverter.ConvertToString(kmsBearb.Orient_X);
          break;

        case FIELD_ID.ORIENTIERUNG_Y:
          res = DataFieldConverter.ConvertToString(kmsBearb.Orient_Y);
          break;

        case FIELD_ID.ORIENTIERUNG_Z:
          res = DataFieldConverter.ConvertToString(kmsBearb.Orient_Z);
          break;

        case FIELD_ID.RASTER:
          res = DataFieldConverter.ConvertToString(kmsBearb.Offset);
          break;

        case FIELD_ID.RECHTECKTASCHE_LANGE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_04, kmsBearb.SParam_04);
          break;
        case FIELD_ID.RECHTECKTASCHE_BREITE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_05, kmsBearb.SParam_05);
          break;
        case FIELD_ID.RECHTECKTASCHE_TIEFE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_06, kmsBearb.SParam_06);
          break;
        case FIELD_ID.RECHTECKTASCHE_RADIUS:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_07, kmsBearb.SParam_07);
          break;

        // The technology values are plain numbers stored in generic parameter slots: Werkzeug in
        // Param_16, feed XY in Param_09, feed Z in Param_08, infeed in Param_10, speed in
        // Param_01. Reordering these cases changes which slot each grid row edits.
        case FIELD_ID.WERKEZEUG:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_16);
          break;

        case FIELD_ID.VORSCHUB_XY:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_09);
          break;

        case FIELD_ID.VORSCHUB_Z:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_08);
          break;

        case FIELD_ID.ZUSTELLUNG:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_10);
          break;

        case FIELD_ID.ZUSTELLMASS_VORNE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_17);
          break;

        case FIELD_ID.ZUSTELLMASS_HINTEN:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_18);
          break;

        case FIELD_ID.ZUSTELLTIEFE_VORNE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_19);
          break;

        case FIELD_ID.DREHZAHL:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_01);
          break;

        // The circular pocket diameter shares Param_04/SParam_04 with the rectangular pocket
        // length, and FALZBREITE uses Param_14/SParam_14.
        case FIELD_ID.KREISTASCHE_DURCHMESSER:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_04, kmsBearb.SParam_04);
          break;

        case FIELD_ID.FALZBREITE:
          res = DataFieldConverter.ConvertToString(kmsBearb.Param_14, kmsBearb.SParam_14);
          break;

        case FIELD_ID.PARTNERFANGRADIUS:
          res = DataFieldConverter.ConvertToString(kmsBearb.Diameter, kmsBearb.SDiameter);
          break;
      }

      return res;
    }

    /// <summary>
    /// Supplies the selected item for combo box cells. It uses the same key and data checks as the
    /// other hooks and returns null for any FIELD_ID without a case.
    /// </summary>
    protected override object GetComboBoxValue<T>(IimosData fields, T type)
    {
      var idType = type as FIELD_ID?;
      var kmsBearb = fields as IBearbeitung;
      if (idType == null || kmsBearb == null)

        throw new NotSupportedException();

      object res = null;
      switch (idType.Value)
      {
        // The orientation combo box returns the cached _orientierungIndex, not a value read from
        // the record passed in.
        case FIELD_ID.ORIENTIERUNG:
          res = _orientierungIndex;
          break;

        case FIELD_ID.RASTERBEZUG:
          res = kmsBearb.Endform;
          break;

        case FIELD_ID.ENDFORM:
          res = kmsBearb.Endform;
          break;

        case FIELD_ID.BEARBEITUNG:
          res = kmsBearb.Bearb;
          break;

        case FIELD_ID.PROFILSEITE:
          res = kmsBearb.GrooveSides;
          break;

        // KANTENPROFIL, WORKGROUP, VERBINDER and INNENKONTUREN all select by the record's Name.
        // The numeric type codes and countersink type are returned as stored.
        case FIELD_ID.KANTENPROFIL:
          res = kmsBearb.Name;
          break;

        case FIELD_ID.WORKGROUP:
          res = kmsBearb.Name;
          break;

        case FIELD_ID.VERBINDER:
          res = kmsBearb.Name;
          break;

        case FIELD_ID.INNENKONTUREN:
          res = kmsBearb.Name;
          break;

        case FIELD_ID.BEARBEITUNGSTYP :
          res = kmsBearb.Type;
          break;

        case FIELD_ID.SENKUNG:
          res = kmsBearb.CounterSinkType;
          break;
      }

      return res;
    }

    #endregion Bearbeitung.Properties

    #endregion RowProps
  }
}

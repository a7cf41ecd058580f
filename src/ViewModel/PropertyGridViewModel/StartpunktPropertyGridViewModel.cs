/*
 * Shows the start point of a contour element in a property grid as five rows: an X value and its
 * absolute/relative type, a Y value and its type, and a reference corner. Each row is built by a
 * helper that receives getter and setter lambdas closed over a FIELD_ID, so every read and write
 * of the element goes through the generic Get/Set methods, which branch on that id. Coordinate
 * text passes through the injected converter between database and UI form. When an axis type or
 * the reference corner changes, the converter adjusts the element before the new key is stored.
 * Both setters call UpdateOldValues first and UpdateKonturen last.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.Content.Konturen;
using ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class StartpunktPropertyGridViewModel : KonturPropertyGridViewModel
  {
    /// <summary>
    /// Handles conversion between database and UI form and the recalculation when an axis type or
    /// the corner changes; the value getters and setters use it.
    /// </summary>
    private IContourConverterUiVsDb _converter;
    #region private enums
    /// <summary>
    /// Each value identifies one grid row: it is passed to SetUniqueId and selects the branch in
    /// every getter and setter below.
    /// </summary>
    private enum FIELD_ID
    {
      STARTPUNKT_X,
      STARTPUNKT_Y,
      STARTPUNKTXTYP,
      STARTPUNKTYTYP,
      BEZUG,
    }
    #endregion

    /// <summary>
    /// Combobox zur Anzeige i.d. Propertygrid.
    /// </summary>
    private ComboBoxPropertyViewModel _combostartPunktXTyp;
    /// <summary>
    /// Combobox zur Anzeige i.d. Propertygrid.
    /// </summary>
    private ComboBoxPropertyViewModel _combostartPunktYTyp;
    /// <summary>
    /// Combobox zur Anzeige i.d. Propertygrid.
    /// </summary>
    private ComboBoxPropertyViewModel _combobezug;


    #region ctor

    public StartpunktPropertyGridViewModel(IContelem contelem, int num, IContourConverterUiVsDb converter)
      : base(contelem, num)
    {
      // Assigned before FillPropertGrid, which creates rows whose lambdas call into _converter.
      _converter = converter;
      Label = Translate(779, "Startpunkt");
      Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_STARTPUNKT);
      FillPropertGrid();
    }

    #endregion

    private void FillPropertGrid()
    {
      // The absolute/relative list is shared by both axis-type combos.
      ObservableCollection<DataListElement> abslist = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.ABSREL_KONTUR_LIST);
      ObservableCollection<DataListElement> refpoint = DataList.GetList(HelperClassen.IMOSDATALIST_TYPE.BEZUG_KONTUR_LIST);

      #region Add items
      // Both coordinate rows use message 5151, then get " X" or " Y" appended to their translated
      // label.
      NumVarTextBoxPropertyViewModel _numstartpunktxwert = GetNumVarTextBoxProperty(5151, "Startpunkt X", FIELD_ID.STARTPUNKT_X);
      _numstartpunktxwert.ConversionType = NumBasePropertyViewModel.CONV_TYPE.TIMES_ONE_THOUSAND;
      _numstartpunktxwert.Label = _numstartpunktxwert.Label + " X";
      NumVarTextBoxPropertyViewModel _numstartpunktywert = GetNumVarTextBoxProperty(5151, "Startpunkt Y", FIELD_ID.STARTPUNKT_Y);
      _numstartpunktywert.ConversionType = NumBasePropertyViewModel.CONV_TYPE.TIMES_ONE_THOUSAND;
      _numstartpunktywert.Label = _numstartpunktywert.Label + " Y";
      _combostartPunktXTyp = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.STARTPUNKTXTYP, abslist);
      _combostartPunktYTyp = GetComboBoxProperty(19739, "Absolut / relativ", FIELD_ID.STARTPUNKTYTYP, abslist);
      _combobezug = GetComboBoxProperty(5169, "Bezug", FIELD_ID.BEZUG, refpoint);

      // The order of these calls sets the row order: X value, X type, Y value, Y type, reference.
      this.Properties.Add(_numstartpunktxwert);
      this.Properties.Add(_combostartPunktXTyp);
      this.Properties.Add(_numstartpunktywert);
      this.Properties.Add(_combostartPunktYTyp);
      this.Properties.Add(_combobezug);
      #endregion
    }

    #region ComboBox Stuff

    private ComboBoxPropertyViewModel GetComboBoxProperty(int msg, string label, FIELD_ID type, ObservableCollection<DataListElement> list)
    {
      String name = Translate(msg, label);
      return GetComboBoxProperty(name, type, list);
    }
    /// <summary>
    /// The lambdas capture type, so one pair of generic getter and setter serves every combo row.
    /// </summary>
    private ComboBoxPropertyViewModel GetComboBoxProperty(string name, FIELD_ID type, ObservableCollection<DataListElement> list)
    {

      var combo = PropertyGridHelperClass.GetComboBoxProperty(name, Contelem, list,
                                                              modelObject => GetComboBoxValue(modelObject, type),
                                                              (modelObject, newValue) => SetComboBoxValue(modelObject, type, newValue));

      combo.SetImage(Contelem, modelObject => GetImage(modelObject, type));
      combo.SetUniqueId(type, true);
      return combo;
    }

    #endregion Stuff

    #region NumTextBox stuff
    private NumTextBoxPropertyViewModel GetNumTextBoxProperty(int msg, string label, FIELD_ID type)
    {
      String name = Translate(msg, label);
      return GetNumTextBoxProperty(name, type);

    }

    /// <summary>
    /// Something similar to a factory
    /// Creates a NumTextBoxPropertyViewModel and fills the required delegate fields dynamically
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    private NumTextBoxPropertyViewModel GetNumTextBoxProperty(string name, FIELD_ID type)
    {

      var numTextBox = PropertyGridHelperClass.GetNumTextBoxProperty(name, Contelem,
                                                                     modelObject => GetStringValue(modelObject, type),
                                                                     (modelObject, newValue) => SetStringValue(modelObject, type, newValue),
                                                                     modelObject => GetStringLength(modelObject, type));
      numTextBox.SetImage(Contelem, modelObject => GetImage(modelObject, type));
      numTextBox.SetUniqueId(type, true);
      return numTextBox;
    }
    #endregion

    /// <summary>
    /// The coordinate rows use this variable-text box variant.
    /// </summary>
    private NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(int msg, string label, FIELD_ID type)
    {
      String name = Translate(msg, label);
      return GetNumVarTextBoxProperty(name, type);

    }

    private NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(string name, FIELD_ID type)
    {

      // Length comes from the database column size of the string companion field (see
      // GetStringLength).
      var numTextBox = PropertyGridHelperClass.GetNumVarTextBoxProperty(name, Contelem,
                                                                     modelObject => GetStringValue(modelObject, type),
                                                                     (modelObject, newValue) => SetStringValue(modelObject, type, newValue),
                                                                     modelObject => GetStringLength(modelObject, type));
      numTextBox.SetImage(Contelem, modelObject => GetImage(modelObject, type));
      numTextBox.SetUniqueId(type, true);
      return numTextBox;
    }

    #region Gets & Sets

    /// <summary>
    /// Returns the stored key that the combo selects: the axis types come from Endpointxg and
    /// Endpointyg, the corner from Endpointr, and the numeric ids give an empty string. The cast
    /// through object is needed because a generic T cannot be cast straight to the enum.
    /// </summary>
    protected object GetComboBoxValue<T>(IimosData fields, T type)
    {
      if (type is FIELD_ID == false || !(fields is IContelem))
        throw new NotSupportedException();
      object retval = string.Empty;
      IContelem contelem = (IContelem)fields;
      switch ((FIELD_ID)(object)type)
      {
        case FIELD_ID.BEZUG:
          retval = contelem.Endpointr;
          break;
        case FIELD_ID.STARTPUNKTXTYP:
          retval = contelem.Endpointxg;
          break;
        case FIELD_ID.STARTPUNKTYTYP:
          retval = contelem.Endpointyg;
          break;
      }
      return retval;
    }

    /// <summary>
    /// Ermittelt die Werte, welche in den Textfeldern angezeigt werden
    /// </summary>
    /// <param name="fields"></param>
    /// <param name="type"> FIELD</param>
    /// <returns></returns>
    protected string GetStringValue<T>(IimosData fields, T type)
    {
      if (type is FIELD_ID == false || !(fields is IContelem))
        throw new NotSupportedException();
      string retval = string.Empty;
      IContelem contelem = (IContelem)fields;
      switch ((FIELD_ID)(object)type)
      {
        case FIELD_ID.STARTPUNKT_X:
          // The text is built from the float field together with its string companion field.
          retval = DataFieldConverter.ConvertToStringWithAllDigits(contelem.Endpointx, contelem.Sendpointx);
          break;
        case FIELD_ID.STARTPUNKT_Y:
          retval = DataFieldConverter.ConvertToStringWithAllDigits(contelem.Endpointy, contelem.Sendpointy);
          break;
      }
      // GetCoord tells the converter which axis the text belongs to.
      _converter.ConvertDbToUi(ref retval, contelem, GetCoord((FIELD_ID)(object)type));
      return retval;
    }

    /// <summary>
    /// The value row and the type row of one axis map to the same coordinate; BEZUG and any other
    /// id give NONESENSE.
    /// </summary>
    private ContourConverterCoordEnum GetCoord(FIELD_ID field_id)
    {
      ContourConverterCoordEnum retval = ContourConverterCoordEnum.NONESENSE;
      switch (field_id)
      {
        case FIELD_ID.STARTPUNKT_X:
        case FIELD_ID.STARTPUNKTXTYP:
          retval = ContourConverterCoordEnum.ENDPOINT_X;
          break;
        case FIELD_ID.STARTPUNKT_Y:
        case FIELD_ID.STARTPUNKTYTYP:
          retval = ContourConverterCoordEnum.ENDPOINT_Y;
          break;
      }
      return retval;
    }

    /// <summary>
    /// Länge der Stringvalues
    /// </summary>
    /// <param name="fields"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    protected int GetStringLength<T>(IimosData fields, T type)
    {
      if (type is FIELD_ID == false || !(fields is IContelem))
        throw new NotSupportedException();

      IContelem line = (IContelem)fields;

      int retval = -1;

      switch ((FIELD_ID)(object)type)
      {
        case FIELD_ID.STARTPUNKT_X:
          retval = line.GetFieldInfo("SENDPOINTX").ColumnSize;
          break;
        case FIELD_ID.STARTPUNKT_Y:
          retval = line.GetFieldInfo("SENDPOINTY").ColumnSize;
          break;
      }
      return retval;
    }

    /// <summary>
    /// Holt Images bzw Bilder für links
    /// </summary>
    /// <param name="fields"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    protected ImageSource GetImage<T>(IimosData fields, T type)
    {
      if (type is FIELD_ID == false || !(fields is IContelem))
        throw new NotSupportedException();

      FIELD_ID field = (FIELD_ID)(object)type;
      ImageSource retval = null;
      switch (field)
      {
        case FIELD_ID.STARTPUNKT_X:
          retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_STARTPUNKT_X);
          break;
        case FIELD_ID.STARTPUNKT_Y:
          retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_STARTPUNKT_Y);
          break;
        case FIELD_ID.STARTPUNKTXTYP:
          switch (Contelem.Endpointxg)
          {
            case "A":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
              break;
            case "R":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
              break;
          }
          break;
        case FIELD_ID.STARTPUNKTYTYP:
          switch (Contelem.Endpointyg)
          {
            case "A":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_ABSOLUT);
              break;
            case "R":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_RELATIV);
              break;
          }
          break;
        case FIELD_ID.BEZUG:
          switch (Contelem.Endpointr)
          {
            case "L":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGLETZTERENDPUNKT);
              break;
            case "0":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGUNTENLINKS);
              break;
            case "1":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGUNTENRECHTS);
              break;
            case "2":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGOBENRECHTS);
              break;
            case "3":
              retval = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_BEZUGOBENLINKS);
              break;
          }
          break;
      }
      UpdateNum();
      return retval;
    }


    protected void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
    {
      if (type is FIELD_ID == false || !(fields is IContelem))
        throw new NotSupportedException();

      IContelem contelem = (IContelem)fields;
      // Captured before anything changes, so the previous state is kept while the converter
      // rewrites coordinates.
      UpdateOldValues();
      switch ((FIELD_ID)(object)type)
      {
        case FIELD_ID.STARTPUNKTXTYP:
        case FIELD_ID.STARTPUNKTYTYP:
          // Runs while the element still holds the old type. For example, switching X from "A" to
          // "R" calls ChangeRelAbs("R", contelem, ENDPOINT_X) while Endpointxg is still "A"; only
          // the second switch stores "R".
          _converter.ChangeRelAbs(newValue.Key, contelem, GetCoord((FIELD_ID)(object)type));
          break;
      }
      switch ((FIELD_ID)(object)type)
      {
        case FIELD_ID.BEZUG:
          // Both axes are adjusted for the new corner before Endpointr is overwritten, so the
          // converter still sees the old corner on the element.
          _converter.ChangeCorner(newValue.Key, contelem, ContourConverterCoordEnum.ENDPOINT_X);
          _converter.ChangeCorner(newValue.Key, contelem, ContourConverterCoordEnum.ENDPOINT_Y);
          contelem.Endpointr = newValue.Key;

          // The combo's image is cleared after each change to its key.
          _combobezug.Image = null;
          break;
        case FIELD_ID.STARTPUNKTXTYP:
          contelem.Endpointxg = newValue.Key;

          _combostartPunktXTyp.Image = null;
          break;
        case FIELD_ID.STARTPUNKTYTYP:
          contelem.Endpointyg = newValue.Key;
          _combostartPunktYTyp.Image = null;
          break;
      }
      // Runs for every id, including ones neither switch handles.
      UpdateKonturen();
    }

    protected void SetStringValue<T>(IimosData fields, T type, string newValue)
    {
      if (type is FIELD_ID == false || !(fields is IContelem))
        throw new NotSupportedException();

      IContelem contelem = (IContelem)fields;
      // Captured before the converter or the field writes change the element.
      UpdateOldValues();
      // The UI text is turned into database form first; it is then parsed into the float field and
      // its string companion field.
      _converter.ConvertUiToDb(ref newValue, contelem, GetCoord((FIELD_ID)(object)type));

      switch ((FIELD_ID)(object)type)
      {
        case FIELD_ID.STARTPUNKT_X:
          DataFieldConverter.ConvertFloatFromString(newValue, f => { contelem.Endpointx = f; }, s => { contelem.Sendpointx = s; });
          break;
        case FIELD_ID.STARTPUNKT_Y:
          DataFieldConverter.ConvertFloatFromString(newValue, f => { contelem.Endpointy = f; }, s => { contelem.Sendpointy = s; });
          break;
      }
      // Called even when no field was written, because the id matched neither coordinate case.
      UpdateKonturen();
    }

    #endregion

  }
}

/*
 * Abstract property-grid view model that turns the tool attributes held in _toolAttrList into
 * editor rows. FillAttributesGroup walks the dictionary and, for each element's DataType, calls
 * one of the Create* builders. Each builder asks a base-class helper for a text, numeric,
 * variable-numeric, combo or check-box property and hands it getter and setter lambdas. Those
 * lambdas cast the bound object back to ICAMBaseToolDataElem and go through the Get/SetAttribute*
 * methods, which read or write Value and Checked and flag Changed. Each row also gets a
 * FieldTextFunc, so GetFieldText supplies its translated tooltip. The dictionary must be filled
 * before FillAttributesGroup runs; an empty one adds no rows.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool
{
  public abstract class CAMToolAttributes : BasePropertyGridViewModel
  {
    /// <summary>
    /// Only one field identifier exists; every accessor below checks for it and does nothing, or
    /// returns a default, for any other value.
    /// </summary>
    protected enum FIELD_ID
    {
      ATTRIBUTE
    }

    /// <summary>
    /// Keyed by attribute name; FillAttributesGroup adds one row per entry, so duplicate names
    /// cannot produce two rows.
    /// </summary>
    protected Dictionary<string, CAMBaseToolDataElem> _toolAttrList = new Dictionary<string, CAMBaseToolDataElem>();

    /// <summary>
    /// Builds a text-box row for the element. When CheckedVisible is true the check-state accessors
    /// are passed too, so the row also binds Checked; otherwise only the text Value is bound.
    /// </summary>
    protected void CreateCheckTextBox(GroupPropertyViewModel group, CAMBaseToolDataElem elem)
    {
      CheckTextBoxPropertyViewModel checkedProps = null;

      if (elem.CheckedVisible)
      {
        checkedProps = GetCheckTextBoxProperty(this.Translate(elem.MsgNumber, elem.Name), elem,
       (data) => GetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

        (data, newValue) => SetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue),

       (data) => GetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

        (data, newValue) => SetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }
      else
      {
        checkedProps = GetCheckTextBoxProperty(this.Translate(elem.MsgNumber, elem.Name), elem,
      (data) => GetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue)
      );
      }

      checkedProps.FieldTextFunc = (modelObject) => GetFieldText<FIELD_ID>(modelObject, FIELD_ID.ATTRIBUTE);
      group.Properties.Add(checkedProps);
    }

    /// <summary>
    /// Same shape as CreateCheckTextBox but with a variable-numeric box; ConversionType is always
    /// forced to NONE here.
    /// </summary>
    protected void CreateCheckNumVarTextBox(GroupPropertyViewModel group, CAMBaseToolDataElem elem)
    {

      CheckNumVarTextBoxPropertyViewModel checkedProps = null;

      if (elem.CheckedVisible)
      {
        checkedProps = GetCheckNumVarTextBoxProperty(
          this.Translate(elem.MsgNumber, elem.Name),
          elem,
          (data) => GetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

          (data, newValue) => SetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue),

          (data) => GetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

          (data, newValue) => SetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }
      else
      {
        checkedProps = GetCheckNumVarTextBoxProperty(this.Translate(elem.MsgNumber, elem.Name),
      elem,
      (data) => GetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }


      checkedProps.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;

      checkedProps.FieldTextFunc = (modelObject) => GetFieldText<FIELD_ID>(modelObject, FIELD_ID.ATTRIBUTE);

      group.Properties.Add(checkedProps);
    }

    /// <summary>
    /// Numeric text-box row. The conversion flag only decides whether ConversionType is forced to
    /// NONE; when false, the helper's own setting is kept. FillAttributesGroup passes true for
    /// DataType 5 and false for 2 and 3.
    /// </summary>
    protected void CreateCheckNumTextBox(GroupPropertyViewModel group, CAMBaseToolDataElem elem, bool conversion)
    {
      CheckNumTextBoxPropertyViewModel checkedProps = null;

      if (elem.CheckedVisible)
      {
        checkedProps = GetCheckNumTextBoxProperty(
          this.Translate(elem.MsgNumber, elem.Name),
          elem,
          (data) => GetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

          (data, newValue) => SetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue),

          (data) => GetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

          (data, newValue) => SetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }
      else
      {
        checkedProps = GetCheckNumTextBoxProperty(this.Translate(elem.MsgNumber, elem.Name),
      elem,
      (data) => GetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeStringValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }

      if (conversion)
      {
        checkedProps.ConversionType = NumBasePropertyViewModel.CONV_TYPE.NONE;
      }

      checkedProps.FieldTextFunc = (modelObject) => GetFieldText<FIELD_ID>(modelObject, FIELD_ID.ATTRIBUTE);

      group.Properties.Add(checkedProps);
    }

    protected void CreateCheckComboBox(GroupPropertyViewModel group, CAMBaseToolDataElem elem)
    {
      // Loads the selectable values for this attribute, looked up by its Name through the shared
      // connection, each time a row is built.
      var elements = new CamDlToolAttrValueTransCollection(_sqlConnect, elem.Name).GetimosDataCollection();

      ObservableCollection<DataListElement> optionList = new ObservableCollection<DataListElement>();

      DataListElement listElem = null;
      foreach (var dataElem in elements)
      {
        // Display text comes from Translate with the message number and the value text; the key is
        // the raw value, which SetAttributeCheckedComboBoxValue writes into Value.
        listElem = new DataListElement() { Name = this.Translate(dataElem.MsgNum, dataElem.Value.ToString()), Key = dataElem.Value };
        optionList.Add(listElem);
      }

      CheckComboBoxPropertyViewModel checkedProps = null;

      if (elem.CheckedVisible)
      {
        checkedProps = GetCheckComboBoxProperty(Translate(elem.MsgNumber, elem.Name), elem, optionList,
      (data) => GetAttributeCheckedComboBoxValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeCheckedComboBoxValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue),

      (data) => GetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }
      else
      {
        checkedProps = GetCheckComboBoxProperty(Translate(elem.MsgNumber, elem.Name), elem, optionList,
      (data) => GetAttributeCheckedComboBoxValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeCheckedComboBoxValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue));
      }

      if (checkedProps != null)
        checkedProps.FieldTextFunc = (modelObject) => GetFieldText<FIELD_ID>(modelObject, FIELD_ID.ATTRIBUTE);

      group.Properties.Add(checkedProps);
    }

    /// <summary>
    /// Check-box row whose tick is stored in Value as text, through GetAttributeCheckValue and
    /// SetAttributeCheckValue; the optional extra check box still maps to Checked.
    /// </summary>
    private void CreateCheckCheckBox(GroupPropertyViewModel group, CAMBaseToolDataElem elem)
    {

      CheckCheckBoxPropertyViewModel checkedProps = null;

      if (elem.CheckedVisible)
      {
        checkedProps = GetCheckCheckBoxProperty(this.Translate(elem.MsgNumber, elem.Name),
      elem,
      (data) => GetAttributeCheckValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeCheckValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue),

      (data) => GetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeCheckedValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue)

      );
      }
      else
      {
        checkedProps = GetCheckCheckBoxProperty(this.Translate(elem.MsgNumber, elem.Name),
      elem,
      (data) => GetAttributeCheckValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE),

      (data, newValue) => SetAttributeCheckValue((ICAMBaseToolDataElem)data, FIELD_ID.ATTRIBUTE, newValue)
      );
      }

      if (checkedProps != null)
        checkedProps.FieldTextFunc = (modelObject) => GetFieldText<FIELD_ID>(modelObject, FIELD_ID.ATTRIBUTE);

      group.Properties.Add(checkedProps);
    }

    /// <summary>
    /// Chooses the editor from DataType: 1 check box, 2 and 3 numeric, 5 numeric with
    /// ConversionType NONE, 4 combo, 7 variable numeric, 50 and 51 a HolderControlViewModel built
    /// from the element; 0, 6 and any unlisted value fall back to a text box. For example DataType
    /// 9 gives a text box.
    /// </summary>
    protected virtual void FillAttributesGroup(GroupPropertyViewModel group)
    {
      foreach (var elem in _toolAttrList)
      {
        switch (elem.Value.DataType)
        {
          case 0:
          case 6:
          default:
            CreateCheckTextBox(group, elem.Value);
            break;
          case 1:
            CreateCheckCheckBox(group, elem.Value);
            break;
          case 2:
          case 3:
            CreateCheckNumTextBox(group, elem.Value, false);
            break;
          case 4:
            CreateCheckComboBox(group, elem.Value);
            break;
          case 5:
            CreateCheckNumTextBox(group, elem.Value, true);
            break;
            case 7:
            CreateCheckNumVarTextBox(group, elem.Value);
            break;
          case 50:
          case 51:
            // Holder rows bypass the Create* builders, so no FieldTextFunc is attached to them.
            var lst = new HolderControlViewModel(elem.Value);
            group.Properties.Add(lst);
            break;
        }
      }
    }

    #region Attributes
    /// <summary>
    /// Marks Changed on every write, even when newValue equals the current text.
    /// </summary>
    private void SetAttributeStringValue(ICAMBaseToolDataElem attribute, FIELD_ID type, string newValue)
    {
      if (type == FIELD_ID.ATTRIBUTE)
      {
        attribute.Value = newValue;
        attribute.Changed = true;
      }
    }

    private string GetAttributeStringValue(ICAMBaseToolDataElem attribute, FIELD_ID type)
    {
      string ret = string.Empty;
      if (type == FIELD_ID.ATTRIBUTE)
      {
        ret = attribute.Value;
      }

      return ret;
    }

    private void SetAttributeCheckValue(ICAMBaseToolDataElem attribute, FIELD_ID type, bool newValue)
    {
      if (type == FIELD_ID.ATTRIBUTE)
      {
        // Ticked is stored as "1" and cleared as "0", the pair GetAttributeCheckValue reads back.
        attribute.Value = (newValue == false ? "0" : "1");
        attribute.Changed = true;
      }
    }

    /// <summary>
    /// True only for the exact text "1"; "0", "true", " 1" or a null Value all read as unchecked.
    /// </summary>
    private bool GetAttributeCheckValue(ICAMBaseToolDataElem attribute, FIELD_ID type)
    {
      bool ret = false;
      if (type == FIELD_ID.ATTRIBUTE)
      {
        ret = (string.Compare(attribute.Value, "1") == 0 ? true : false);
      }

      return ret;
    }

    private void SetAttributeCheckedComboBoxValue(ICAMBaseToolDataElem attribute, FIELD_ID type, DataListElement newValue)
    {
      if (type == FIELD_ID.ATTRIBUTE)
      {
        // Stores the option's Key, not its translated Name, so Value keeps the raw database value.
        attribute.Value = newValue.Key;
        attribute.Changed = true;
      }
    }

    private string GetAttributeCheckedComboBoxValue(ICAMBaseToolDataElem attribute, FIELD_ID type)
    {
      string ret = string.Empty;
      if (type == FIELD_ID.ATTRIBUTE)
      {
        ret = attribute.Value;
      }

      return ret;
    }

    /// <summary>
    /// Drives the extra check box that rows get when CheckedVisible is set; it touches Checked only
    /// and leaves Value alone.
    /// </summary>
    protected void SetAttributeCheckedValue(ICAMBaseToolDataElem attribute, FIELD_ID type, bool newValue)
    {
      if (type == FIELD_ID.ATTRIBUTE)
      {
        attribute.Checked = newValue;
        attribute.Changed = true;
      }
    }

    protected bool GetAttributeCheckedValue(ICAMBaseToolDataElem attribute, FIELD_ID type)
    {
      bool ret = false;
      if (type == FIELD_ID.ATTRIBUTE)
      {
        ret = attribute.Checked;
      }

      return ret;
    }
    #endregion

    /// <summary>
    /// Supplies a row's tooltip text. For a tool element with FIELD_ID.ATTRIBUTE it returns
    /// Translate of the element's ToolTip number with an empty fallback; any other data object
    /// gives an empty string. When fields is a tool element, type must be a FIELD_ID, because the
    /// nullable is unwrapped with Value and a null would throw.
    /// </summary>
    protected override string GetFieldText<T>(IimosData fields, T type)
    {
      string ret = string.Empty;
      var FieldType = type as FIELD_ID?;
      if (fields is ICAMBaseToolDataElem)
      {
        var elem = (ICAMBaseToolDataElem)fields;
        switch (FieldType.Value)
        {
          case FIELD_ID.ATTRIBUTE:
            ret = this.Translate(elem.ToolTip, "");
            break;
        }
      }
      return ret;
    }
  }
}
